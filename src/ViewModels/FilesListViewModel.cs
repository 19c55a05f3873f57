using System.Collections.Specialized;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HanumanInstitute.Player432Hz.Business;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The audio files in the selected playlist's folders.</summary>
public partial class FilesListViewModel(SongPlayer player) : ObservableObject
{
    private static readonly HashSet<string> AudioExtensions = new(StringComparer.OrdinalIgnoreCase)
        { ".mp3", ".wav", ".flac", ".ogg", ".oga", ".opus", ".m4a", ".aac", ".wma", ".aif", ".aiff" };

    private PlaylistViewModel? _playlist;

    /// <summary>The files.</summary>
    public SelectableList<MusicFile> Files { get; } = new([]);

    /// <summary>The playlist whose files are listed.</summary>
    public PlaylistViewModel? Playlist
    {
        get => _playlist;
        set
        {
            if (_playlist == value) { return; }
            if (_playlist != null) { _playlist.Folders.CollectionChanged -= OnFoldersChanged; }
            _playlist = value;
            if (value != null) { value.Folders.CollectionChanged += OnFoldersChanged; }
            Refresh();
        }
    }

    private void OnFoldersChanged(object? sender, NotifyCollectionChangedEventArgs e) => Refresh();

    private void Refresh()
    {
        Files.Clear();
        foreach (var folder in _playlist?.Folders.Where(Directory.Exists) ?? [])
        {
            foreach (var file in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
                .Where(f => AudioExtensions.Contains(Path.GetExtension(f))).Order())
            {
                Files.Add(new MusicFile(file));
            }
        }
    }

    [RelayCommand]
    private void PlayPauseFile() => player.Play(Files, Files.CurrentItem);
}
