using HanumanInstitute.Apps;
using HanumanInstitute.Player432Hz.Business;
using HanumanInstitute.Player432Hz.Models;
using HanumanInstitute.Player432Hz.ViewModels;

namespace HanumanInstitute.Player432Hz;

/// <summary>Creates the settings, player and view models once, and joins them.</summary>
public static class ViewModelLocator
{
    public static AppSettings Settings { get; } = AppSettings.Load();
    public static SongPlayer SongPlayer { get; } = new(Settings);
    public static PlayerViewModel Player { get; } = new(SongPlayer);
    public static FilesListViewModel FilesList { get; } = new(SongPlayer);
    public static SettingsViewModel SettingsDialog { get; } = new(Settings, SongPlayer);
    public static AboutViewModel About { get; } = new(Settings, new LicenseEngine());
    public static MainViewModel Main { get; } = new(Settings, SongPlayer, FilesList, SettingsDialog, About);
}
