using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HanumanInstitute.Player432Hz.Business;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The main window: the playlists, and what opens the other windows.</summary>
public partial class MainViewModel : ObservableObject
{
    private readonly SongPlayer _player;
    private readonly FilesListViewModel _filesList;
    private readonly SettingsViewModel _settingsDialog;
    private readonly AboutViewModel _about;

    /// <summary>Initializes a new instance of the <see cref="MainViewModel"/> class.</summary>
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

    /// <summary>The settings.</summary>
    public AppSettings Settings { get; }

    /// <summary>The playlists.</summary>
    public SelectableList<PlaylistViewModel> Playlists { get; }

    /// <summary>The sponsorship line shown while the program is unlicensed.</summary>
    public string AppSponsorship => "432Hz Player is free to use: a licence, from the Information window, removes this line.";

    /// <summary>Asks for a folder; null when cancelled.</summary>
    public Func<Task<string?>>? PickFolder { get; set; }

    /// <summary>Shows the window of a view model over the main window until it closes.</summary>
    public Func<DialogViewModel, Task>? ShowDialog { get; set; }

    private Task<string?> PickFolderAsync() => PickFolder?.Invoke() ?? Task.FromResult<string?>(null);

    [RelayCommand]
    private void AddPlaylist()
    {
        var playlist = new PlaylistViewModel(new PlaylistItem { Name = "New Playlist" }, PickFolderAsync);
        Playlists.Add(playlist);
        Playlists.CurrentItem = playlist;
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
