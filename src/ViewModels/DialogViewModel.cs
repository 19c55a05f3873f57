using CommunityToolkit.Mvvm.ComponentModel;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>The view model of a window that closes itself.</summary>
public abstract class DialogViewModel : ObservableObject
{
    /// <summary>Asks the window to close.</summary>
    public event Action? RequestClose;

    protected void Close() => RequestClose?.Invoke();
}
