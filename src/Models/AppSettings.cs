using System.Text.Json;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;

namespace HanumanInstitute.Player432Hz.Models;

/// <summary>The program's settings, saved as JSON in the user's config folder.</summary>
public partial class AppSettings : ObservableObject
{
    private static string FilePath => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create),
        "Player432Hz", "settings.json");

    [ObservableProperty] private double _width = 640;
    [ObservableProperty] private double _height = 420;
    [ObservableProperty] private double _volume = 100;
    [ObservableProperty] private bool _isShuffleActive;
    [ObservableProperty][property: JsonIgnore] private bool _isLicenseValid;
    [ObservableProperty] private bool _antiAlias = true;
    [ObservableProperty] private int _antiAliasLength = 32;
    [ObservableProperty] private double _speed = 1;
    [ObservableProperty] private bool _autoDetectPitch;
    [ObservableProperty] private double _pitchFrom = 440;
    [ObservableProperty] private double _pitchTo = 432;
    [ObservableProperty] private bool _roundPitch;
    [ObservableProperty] private bool _skipTempo;
    [ObservableProperty] private int _outputSampleRate;
    [ObservableProperty] private string _theme = "Light";
    [ObservableProperty] private UpdateInterval _checkForUpdates = UpdateInterval.Weekly;
    [ObservableProperty] private DateTime _lastUpdateCheck;
    [ObservableProperty] private string _updateFeedUrl = "https://player432hz.example/releases/version.txt";
    [ObservableProperty] private bool _showAtStartup = true;
    [ObservableProperty] private List<PlaylistItem> _playlists = [];

    /// <summary>Reads the settings file; a missing or unreadable file gives the defaults.</summary>
    public static AppSettings Load()
    {
        try { return JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(FilePath)) ?? new(); }
        catch (Exception) { return new(); }
    }

    /// <summary>Writes the settings file.</summary>
    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
    }
}
