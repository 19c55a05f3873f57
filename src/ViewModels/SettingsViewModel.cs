using System.Text.Json;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HanumanInstitute.Player432Hz.Business;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The Settings window: edits a copy of the live settings until it is applied.</summary>
public partial class SettingsViewModel(AppSettings live, SongPlayer playback) : DialogViewModel
{
    [ObservableProperty] private AppSettings _settings = new();

    public SongPlayer Playback => playback;

    public SelectableList<string> ThemeList { get; } = new(["Light", "Dark"]);

    public SelectableList<UpdateInterval> CheckForUpdateList { get; } = new(Enum.GetValues<UpdateInterval>());

    public SelectableList<string> OutputSampleRateList { get; } = new(["Auto", "44100", "48000", "96000"]);

    public bool ShowSampleRate => true;

    /// <summary>Takes a copy of the live settings to edit.</summary>
    public void Load() => Edit(JsonSerializer.Deserialize<AppSettings>(JsonSerializer.Serialize(live))!);

    private void Edit(AppSettings settings)
    {
        Settings = settings;
        ThemeList.CurrentItem = settings.Theme;
        CheckForUpdateList.CurrentItem = settings.CheckForUpdates;
        OutputSampleRateList.CurrentItem = settings.OutputSampleRate == 0 ? "Auto" : settings.OutputSampleRate.ToString();
    }

    [RelayCommand]
    private void RestoreDefault() => Edit(new AppSettings());

    [RelayCommand]
    private void Apply()
    {
        live.AntiAlias = Settings.AntiAlias;
        live.AntiAliasLength = Settings.AntiAliasLength;
        live.Speed = Settings.Speed;
        live.AutoDetectPitch = Settings.AutoDetectPitch;
        live.PitchFrom = Settings.PitchFrom;
        live.PitchTo = Settings.PitchTo;
        live.RoundPitch = Settings.RoundPitch;
        live.SkipTempo = Settings.SkipTempo;
        live.Theme = ThemeList.CurrentItem!;
        live.CheckForUpdates = CheckForUpdateList.CurrentItem;
        live.OutputSampleRate = int.TryParse(OutputSampleRateList.CurrentItem, out var rate) ? rate : 0;
        playback.UpdatePitch();
        App.ApplyTheme(live.Theme);
        live.Save();
    }

    [RelayCommand]
    private void Ok()
    {
        Apply();
        Close();
    }

    [RelayCommand]
    private void Cancel() => Close();
}
