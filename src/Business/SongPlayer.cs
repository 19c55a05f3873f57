using CommunityToolkit.Mvvm.ComponentModel;
using HanumanInstitute.MediaPlayer.Avalonia.Bass;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.Business;

/// <summary>Plays a list of files one after another, shifting their pitch.</summary>
public partial class SongPlayer(AppSettings settings) : ObservableObject
{
    private List<MusicFile> _files = [];
    private int _index;

    [ObservableProperty] private string? _currentFile;
    [ObservableProperty] private string? _title;
    [ObservableProperty] private double _pitch = 1;
    [ObservableProperty] private double _pitchError;
    [ObservableProperty] private double _sourcePitch;

    /// <summary>The settings the player plays with.</summary>
    public AppSettings Settings => settings;

    /// <summary>Plays a list of files from a file, or with none, from the first (a random one with shuffle).</summary>
    public void Play(IEnumerable<MusicFile> files, MusicFile? start)
    {
        _files = files.ToList();
        if (_files.Count == 0) { return; }
        _index = start != null ? _files.IndexOf(start) : settings.IsShuffleActive ? Random.Shared.Next(_files.Count) : 0;
        Load();
    }

    /// <summary>Plays the next file, in order, or another at random with shuffle.</summary>
    public void PlayNext()
    {
        if (_files.Count == 0) { return; }
        var step = settings.IsShuffleActive && _files.Count > 1 ? Random.Shared.Next(1, _files.Count) : 1;
        _index = (_index + step) % _files.Count;
        Load();
    }

    /// <summary>Works out the playing file's source pitch and the ratio that shifts it to PitchTo.</summary>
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
