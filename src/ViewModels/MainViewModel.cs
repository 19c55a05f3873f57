using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HanumanInstitute.Player432Hz.Business;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The main window: the playlists and the other windows.</summary>
public partial class MainViewModel : ObservableObject
{
    private readonly SongPlayer _player;
    private readonly FilesListViewModel _filesList;
    private readonly SettingsViewModel _settingsDialog;
    private readonly AboutViewModel _about;

    public MainViewModel(AppSettings settings, SongPlayer player, FilesListViewModel filesList,
        SettingsViewModel settingsDialog, AboutViewModel about)
    {
        Settings = settings;
        _player = player;
        _filesList = filesList;
        _settingsDialog = settingsDialog;
        _about = about;
        Playlists = new(settings.Playlists.Select(p => new PlaylistViewModel(p, PickFolderAsync)));
        Playlists.CollectionChanged += (_, _) => settings.Playlists = Playlists.Select(p => p.Model).ToList();
        ((INotifyPropertyChanged)Playlists).PropertyChanged += (_, _) =>
        {
            filesList.Playlist = Playlists.CurrentItem;
            DeletePlaylistCommand.NotifyCanExecuteChanged();
        };
        Playlists.CurrentItem = Playlists.FirstOrDefault();
    }

    public AppSettings Settings { get; }

    public SelectableList<PlaylistViewModel> Playlists { get; }

    /// <summary>The sponsorship line shown while unlicensed.</summary>
    public string AppSponsorship => "Sponsored: a licence removes this line.";

    /// <summary>Asks for a folder; null when cancelled.</summary>
    public Func<Task<string?>>? PickFolder { get; set; }

    /// <summary>Shows a dialog over the main window.</summary>
    public Func<DialogViewModel, Task>? ShowDialog { get; set; }

    private Task<string?> PickFolderAsync() => PickFolder?.Invoke() ?? Task.FromResult<string?>(null);

    [RelayCommand]
    private void AddPlaylist()
    {
        Playlists.Add(new PlaylistViewModel(new PlaylistItem { Name = "New Playlist" }, PickFolderAsync));
        Playlists.CurrentItem = Playlists[^1];
    }

    [RelayCommand(CanExecute = nameof(CanDeletePlaylist))]
    private void DeletePlaylist() => Playlists.Remove(Playlists.CurrentItem!);

    private bool CanDeletePlaylist() => Playlists.CurrentItem != null;

    [RelayCommand]
    private void PlayPlaylist() => _player.Play(_filesList.Files, _filesList.Files.FirstOrDefault());

    [RelayCommand]
    private void PlayFile() => _filesList.PlayPauseFileCommand.Execute(null);

    [RelayCommand]
    private Task ShowSettings()
    {
        _settingsDialog.Load();
        return ShowDialog!(_settingsDialog);
    }

    [RelayCommand]
    private Task ShowAbout()
    {
        _ = _about.CheckForUpdatesAsync();
        return ShowDialog!(_about);
    }
}
