// Stand-in for HanumanInstitute.Avalonia's CommonWindow: a window typed by its view model.
using Avalonia.Controls;

namespace HanumanInstitute.Avalonia;

/// <summary>A window whose DataContext is a <typeparamref name="TViewModel"/>.</summary>
public class CommonWindow<TViewModel> : Window
    where TViewModel : class
{
    /// <summary>Initializes a new instance and lets the view load its layout.</summary>
    public CommonWindow() => Initialize();

    /// <summary>Loads the window layout.</summary>
    protected virtual void Initialize() { }

    /// <summary>The view model, taken from the DataContext.</summary>
    public TViewModel? ViewModel => DataContext as TViewModel;
}
