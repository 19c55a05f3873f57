using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>A playlist: its name and its folders.</summary>
public partial class PlaylistViewModel : ObservableObject
{
    private readonly Func<Task<string?>> _pickFolder;

    /// <summary>Initializes a new instance of the <see cref="PlaylistViewModel"/> class.</summary>
    /// <param name="model">The playlist as the settings keep it.</param>
    /// <param name="pickFolder">Asks for a folder; null when cancelled.</param>
    public PlaylistViewModel(PlaylistItem model, Func<Task<string?>> pickFolder)
    {
        Model = model;
        _pickFolder = pickFolder;
        Folders = new(model.Folders);
        Folders.CollectionChanged += (_, _) => model.Folders = [.. Folders];
        ((INotifyPropertyChanged)Folders).PropertyChanged += (_, _) => RemoveFolderCommand.NotifyCanExecuteChanged();
    }

    /// <summary>The playlist as the settings keep it.</summary>
    public PlaylistItem Model { get; }

    /// <summary>The playlist's name.</summary>
    public string ItemName
    {
        get => Model.Name;
        set => SetProperty(Model.Name, value, Model, (m, v) => m.Name = v);
    }

    /// <summary>The folders whose audio files it plays.</summary>
    public SelectableList<string> Folders { get; }

    [RelayCommand]
    private async Task AddFolder()
    {
        var folder = await _pickFolder();
        if (folder != null) { Folders.Add(folder); }
    }

    [RelayCommand(CanExecute = nameof(CanRemoveFolder))]
    private void RemoveFolder() => Folders.Remove(Folders.CurrentItem!);

    private bool CanRemoveFolder() => Folders.CurrentItem != null;
}
