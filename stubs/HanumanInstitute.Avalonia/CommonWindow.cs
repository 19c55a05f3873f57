// Stand-in for HanumanInstitute.Avalonia's CommonWindow: a window typed by its view model.
using Avalonia;
using Avalonia.Controls;

namespace HanumanInstitute.Avalonia;

/// <summary>A window whose DataContext is a <typeparamref name="TViewModel"/>.</summary>
public class CommonWindow<TViewModel> : Window
    where TViewModel : class
{
    /// <summary>Tells bindings when the view model changes.</summary>
    public static readonly DirectProperty<CommonWindow<TViewModel>, TViewModel?> ViewModelProperty =
        AvaloniaProperty.RegisterDirect<CommonWindow<TViewModel>, TViewModel?>(nameof(ViewModel), w => w.ViewModel);

    public CommonWindow() => Initialize();

    /// <summary>Loads the window layout.</summary>
    protected virtual void Initialize() { }

    /// <summary>The view model, taken from the DataContext.</summary>
    public TViewModel? ViewModel => DataContext as TViewModel;

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        RaisePropertyChanged(ViewModelProperty, null, ViewModel);
    }
}
