// Stand-in for HanumanInstitute.Avalonia's SizeExtension: keeps a window's size in bound values.
using Avalonia;
using Avalonia.Controls;

namespace HanumanInstitute.Avalonia;

/// <summary>Attached properties that open a window at a stored size and store its size when it is resized.</summary>
public static class SizeExtension
{
    // TrackSize turns it on; Width and Height hold the size, 0 for none.
    public static readonly AttachedProperty<bool> TrackSizeProperty =
        AvaloniaProperty.RegisterAttached<Window, bool>("TrackSize", typeof(SizeExtension));
    public static readonly AttachedProperty<double> WidthProperty =
        AvaloniaProperty.RegisterAttached<Window, double>("Width", typeof(SizeExtension));
    public static readonly AttachedProperty<double> HeightProperty =
        AvaloniaProperty.RegisterAttached<Window, double>("Height", typeof(SizeExtension));

    static SizeExtension()
    {
        TrackSizeProperty.Changed.AddClassHandler<Window>((w, _) => w.Resized += (_, r) =>
        {
            SetWidth(w, r.ClientSize.Width);
            SetHeight(w, r.ClientSize.Height);
        });
        WidthProperty.Changed.AddClassHandler<Window>((w, e) => w.Width = Stored(w, e, w.Width));
        HeightProperty.Changed.AddClassHandler<Window>((w, e) => w.Height = Stored(w, e, w.Height));
    }

    private static double Stored(Window w, AvaloniaPropertyChangedEventArgs e, double size) =>
        w.GetValue(TrackSizeProperty) && e.NewValue is double stored and > 0 ? stored : size;

    /// <summary>Set from XAML.</summary>
    public static void SetTrackSize(Window w, bool value) => w.SetValue(TrackSizeProperty, value);
    public static void SetWidth(Window w, double value) => w.SetValue(WidthProperty, value);
    public static void SetHeight(Window w, double value) => w.SetValue(HeightProperty, value);
}
