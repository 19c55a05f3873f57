using CommunityToolkit.Mvvm.ComponentModel;
using HanumanInstitute.MediaPlayer.Avalonia.Bass;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.Business;

/// <summary>Plays a list of files, shifting their pitch to Settings.PitchTo.</summary>
public partial class SongPlayer(AppSettings settings) : ObservableObject
{
    private List<MusicFile> _files = [];
    private int _index;

    [ObservableProperty] private string? _currentFile;
    [ObservableProperty] private string? _title;
    [ObservableProperty] private double _pitch = 1;
    [ObservableProperty] private double _pitchError;
    /// <summary>The playing file's source pitch in Hz.</summary>
    [ObservableProperty] private double _sourcePitch;

    public AppSettings Settings => settings;

    /// <summary>Plays from start, or the first file (a random one with shuffle).</summary>
    public void Play(IEnumerable<MusicFile> files, MusicFile? start)
    {
        _files = files.ToList();
        if (_files.Count == 0) { return; }
        _index = start != null ? _files.IndexOf(start) : settings.IsShuffleActive ? Random.Shared.Next(_files.Count) : 0;
        Load();
    }

    /// <summary>Plays the next file, or a random other one with shuffle.</summary>
    public void PlayNext()
    {
        if (_files.Count == 0) { return; }
        _index = (_index + (settings.IsShuffleActive ? Random.Shared.Next(1, Math.Max(2, _files.Count)) : 1)) % _files.Count;
        Load();
    }

    /// <summary>Works out the playing file's source pitch and the ratio.</summary>
    public void UpdatePitch()
    {
        if (CurrentFile == null) { return; }
        SourcePitch = settings.AutoDetectPitch ? PitchDetector.GetPitch(CurrentFile) ?? settings.PitchFrom : settings.PitchFrom;
        Pitch = settings.PitchTo / SourcePitch;
    }

    private void Load()
    {
        // Cleared first so that the player starts again when a file follows itself.
        CurrentFile = null;
        Title = _files[_index].Title;
        CurrentFile = _files[_index].FilePath;
        UpdatePitch();
    }
}
