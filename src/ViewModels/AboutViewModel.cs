using CommunityToolkit.Mvvm.ComponentModel;
using HanumanInstitute.Apps;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The About window: the program's texts, the licence key and the update check.</summary>
/// <param name="settings">The settings.</param>
/// <param name="licenseEngine">Checks licence keys.</param>
public partial class AboutViewModel(AppSettings settings, LicenseEngine licenseEngine) : DialogViewModel
{
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(10) };

    [ObservableProperty] private string _urlRelease = "Releases";
    private string? _licenseKey;

    /// <summary>The program's texts.</summary>
    public AppInfo AppInfo { get; } = new("432Hz Player", "Plays your music at 432Hz",
        "This copy is not licensed. A licence supports the project and removes the sponsorship line.",
        "Buy a licence", new Uri("https://player432hz.example/buy"));

    /// <summary>The program's version.</summary>
    public Version AppVersion { get; } = typeof(AboutViewModel).Assembly.GetName().Version!;

    /// <summary>Checks licence keys.</summary>
    public LicenseEngine LicenseEngine => licenseEngine;

    /// <summary>The licence key typed in.</summary>
    public string? LicenseKey
    {
        get => _licenseKey;
        set
        {
            SetProperty(ref _licenseKey, value);
            settings.IsLicenseValid = licenseEngine.Validate(value);
        }
    }

    /// <summary>Whether the window opens at start.</summary>
    public bool ShowAtStartup
    {
        get => settings.ShowAtStartup;
        set => settings.ShowAtStartup = value;
    }

    /// <summary>Saves the settings and closes the window.</summary>
    public void Cancel()
    {
        settings.Save();
        Close();
    }

    /// <summary>Asks the release feed for the newest version and says in UrlRelease what it found.</summary>
    /// <returns>Whether a newer version is out.</returns>
    public async Task<bool> CheckForUpdatesAsync()
    {
        UrlRelease = "Checking for updates...";
        try
        {
            var latest = Version.Parse((await Http.GetStringAsync(settings.UpdateFeedUrl)).Trim());
            settings.LastUpdateCheck = DateTime.Now;
            UrlRelease = latest > AppVersion ? $"Version {latest} is available" : "You have the latest version";
            return latest > AppVersion;
        }
        catch (Exception)
        {
            UrlRelease = "Could not check for updates";
            return false;
        }
    }

    /// <summary>Checks for updates when the chosen interval has passed since the last check.</summary>
    /// <returns>Whether the window opens at start: a newer version was found, or ShowAtStartup is on.</returns>
    public async Task<bool> StartupAsync()
    {
        var days = (int)settings.CheckForUpdates;
        var newer = days > 0 && DateTime.Now - settings.LastUpdateCheck >= TimeSpan.FromDays(days) && await CheckForUpdatesAsync();
        return newer || settings.ShowAtStartup;
    }
}
