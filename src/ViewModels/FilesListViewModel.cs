using System.Collections.Specialized;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HanumanInstitute.Player432Hz.Business;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The audio files in the selected playlist's folders.</summary>
public partial class FilesListViewModel(SongPlayer player) : ObservableObject
{
    private static readonly string[] AudioExtensions = [".mp3", ".wav", ".flac", ".ogg", ".m4a", ".aac", ".wma"];

    public SelectableList<MusicFile> Files { get; } = new([]);

    /// <summary>The playlist listed; the list follows its folders.</summary>
    public PlaylistViewModel? Playlist
    {
        get;
        set
        {
            if (field == value) { return; }
            if (field != null) { field.Folders.CollectionChanged -= OnFoldersChanged; }
            field = value;
            if (value != null) { value.Folders.CollectionChanged += OnFoldersChanged; }
            OnFoldersChanged(null, null);
        }
    }

    private void OnFoldersChanged(object? sender, NotifyCollectionChangedEventArgs? e)
    {
        Files.Clear();
        foreach (var folder in Playlist?.Folders.Where(Directory.Exists) ?? [])
        {
            foreach (var file in Directory.EnumerateFiles(folder, "*", new EnumerationOptions { RecurseSubdirectories = true }).Order()
                .Where(f => AudioExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())))
            {
                Files.Add(new MusicFile(file));
            }
        }
    }

    [RelayCommand]
    private void PlayPauseFile() => player.Play(Files, Files.CurrentItem);
}
