// Stand-in for HanumanInstitute.Avalonia's SizeExtension: keeps a window's size in bound values.
using Avalonia;
using Avalonia.Controls;

namespace HanumanInstitute.Avalonia;

/// <summary>Attached properties that open a window at a stored size and store its size when it is resized.</summary>
public static class SizeExtension
{
    /// <summary>Whether the window's size is tracked.</summary>
    public static readonly AttachedProperty<bool> TrackSizeProperty =
        AvaloniaProperty.RegisterAttached<Window, bool>("TrackSize", typeof(SizeExtension));
    /// <summary>The stored width; 0 for none.</summary>
    public static readonly AttachedProperty<double> WidthProperty =
        AvaloniaProperty.RegisterAttached<Window, double>("Width", typeof(SizeExtension));
    /// <summary>The stored height; 0 for none.</summary>
    public static readonly AttachedProperty<double> HeightProperty =
        AvaloniaProperty.RegisterAttached<Window, double>("Height", typeof(SizeExtension));

    static SizeExtension() => TrackSizeProperty.Changed.AddClassHandler<Window>((w, e) =>
    {
        if (e.NewValue is not true) { return; }
        w.Opened += (_, _) =>
        {
            if (GetWidth(w) > 0) { w.Width = GetWidth(w); }
            if (GetHeight(w) > 0) { w.Height = GetHeight(w); }
            w.Resized += (_, r) =>
            {
                SetWidth(w, r.ClientSize.Width);
                SetHeight(w, r.ClientSize.Height);
            };
        };
    });

    /// <summary>Gets TrackSize.</summary>
    public static bool GetTrackSize(Window w) => w.GetValue(TrackSizeProperty);
    /// <summary>Sets TrackSize.</summary>
    public static void SetTrackSize(Window w, bool value) => w.SetValue(TrackSizeProperty, value);
    /// <summary>Gets the stored width.</summary>
    public static double GetWidth(Window w) => w.GetValue(WidthProperty);
    /// <summary>Sets the stored width.</summary>
    public static void SetWidth(Window w, double value) => w.SetValue(WidthProperty, value);
    /// <summary>Gets the stored height.</summary>
    public static double GetHeight(Window w) => w.GetValue(HeightProperty);
    /// <summary>Sets the stored height.</summary>
    public static void SetHeight(Window w, double value) => w.SetValue(HeightProperty, value);
}
