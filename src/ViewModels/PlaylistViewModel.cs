using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HanumanInstitute.Player432Hz.Models;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>A playlist, kept in the settings' <see cref="PlaylistItem"/>.</summary>
public partial class PlaylistViewModel : ObservableObject
{
    private readonly Func<Task<string?>> _pickFolder;

    public PlaylistViewModel(PlaylistItem model, Func<Task<string?>> pickFolder)
    {
        Model = model;
        _pickFolder = pickFolder;
        Folders = new(model.Folders);
        Folders.CollectionChanged += (_, _) => model.Folders = [.. Folders];
        ((INotifyPropertyChanged)Folders).PropertyChanged += (_, _) => RemoveFolderCommand.NotifyCanExecuteChanged();
    }

    public PlaylistItem Model { get; }

    public string ItemName
    {
        get => Model.Name;
        set => SetProperty(Model.Name, value, Model, (m, v) => m.Name = v);
    }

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
