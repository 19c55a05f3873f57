using CommunityToolkit.Mvvm.ComponentModel;
using HanumanInstitute.Apps;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The About window: texts, licence key and update check.</summary>
public partial class AboutViewModel(AppSettings settings, LicenseEngine licenseEngine) : DialogViewModel
{
    private static readonly HttpClient Http = new();

    /// <summary>What the update check found.</summary>
    [ObservableProperty] private string _urlRelease = "Releases";

    public AppInfo AppInfo { get; } = new("432Hz Player", "Plays your music at 432Hz",
        "A licence supports the project and removes the sponsorship line.",
        "Buy a licence", new Uri("https://player432hz.example/buy"));

    public Version AppVersion { get; } = typeof(AboutViewModel).Assembly.GetName().Version!;

    public LicenseEngine LicenseEngine => licenseEngine;

    /// <summary>The licence key, checked as it is typed.</summary>
    public string? LicenseKey
    {
        get;
        set
        {
            SetProperty(ref field, value);
            settings.IsLicenseValid = licenseEngine.Validate(value);
        }
    }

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

    /// <summary>Asks the release feed for the newest version; true if newer.</summary>
    public async Task<bool> CheckForUpdatesAsync()
    {
        UrlRelease = "Checking for updates...";
        try
        {
            var latest = Version.Parse(await Http.GetStringAsync(settings.UpdateFeedUrl));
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

    /// <summary>Checks for updates once the interval has passed; true to show About.</summary>
    public async Task<bool> StartupAsync()
    {
        var days = (int)settings.CheckForUpdates;
        var due = days > 0 && DateTime.Now - settings.LastUpdateCheck >= TimeSpan.FromDays(days);
        // When About opens anyway, its own check runs.
        return settings.ShowAtStartup || due && await CheckForUpdatesAsync();
    }
}
