using HanumanInstitute.Apps;
using HanumanInstitute.Player432Hz.Business;
using HanumanInstitute.Player432Hz.Models;
using HanumanInstitute.Player432Hz.ViewModels;

namespace HanumanInstitute.Player432Hz;

/// <summary>Creates the settings, the song player and the view models once each, and joins them.</summary>
public static class ViewModelLocator
{
    /// <summary>The settings, read at start.</summary>
    public static AppSettings Settings { get; } = AppSettings.Load();
    /// <summary>The song player.</summary>
    public static SongPlayer SongPlayer { get; } = new(Settings);
    /// <summary>The player bar.</summary>
    public static PlayerViewModel Player { get; } = new(SongPlayer);
    /// <summary>The files list.</summary>
    public static FilesListViewModel FilesList { get; } = new(SongPlayer);
    /// <summary>The Settings window.</summary>
    public static SettingsViewModel SettingsDialog { get; } = new(Settings, SongPlayer);
    /// <summary>The About window.</summary>
    public static AboutViewModel About { get; } = new(Settings, new LicenseEngine());
    /// <summary>The main window.</summary>
    public static MainViewModel Main { get; } = new(Settings, SongPlayer, FilesList, SettingsDialog, About);
}
