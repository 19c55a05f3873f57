using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using HanumanInstitute.Player432Hz.Business;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The player bar.</summary>
public partial class PlayerViewModel(SongPlayer songPlayer) : ObservableObject
{
    public SongPlayer SongPlayer => songPlayer;

    [RelayCommand]
    private void PlayNext() => songPlayer.PlayNext();
}
