// Stand-in for HanumanInstitute.MediaPlayer.Avalonia's player bar: Play/Pause, Stop, the title, the pitch
// ratio and the volume of the BassPlayerHost it holds.
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using HanumanInstitute.MediaPlayer.Avalonia.Bass;

namespace HanumanInstitute.MediaPlayer.Avalonia;

/// <summary>The base of the player bar.</summary>
public class MediaPlayerBase : DockPanel
{
    /// <summary>Raised when the Stop button is pressed.</summary>
    public static readonly RoutedEvent<RoutedEventArgs> StopCommandExecutedEvent =
        RoutedEvent.Register<MediaPlayerBase, RoutedEventArgs>("StopCommandExecuted", RoutingStrategies.Bubble);
}

/// <summary>A bar with the player controls, holding the player host.</summary>
public class MediaPlayer : MediaPlayerBase
{
    /// <summary>Whether the loop button shows; this stand-in has none.</summary>
    public bool IsLoopVisible { get; set; }
    /// <summary>Whether the speed control shows; this stand-in has none.</summary>
    public bool IsSpeedVisible { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        base.OnInitialized();
        var host = Children.OfType<BassPlayerHost>().First();
        var play = new Button { Content = "▶ ❚❚" };
        var stop = new Button { Content = "■" };
        play.Click += (_, _) => host.PlayPause();
        stop.Click += (_, _) =>
        {
            host.Stop();
            RaiseEvent(new RoutedEventArgs(StopCommandExecutedEvent));
        };
        var bar = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, Margin = new(10, 0) };
        bar.Children.Add(play);
        bar.Children.Add(stop);
        bar.Children.Add(new TextBlock { VerticalAlignment = VerticalAlignment.Center, [!TextBlock.TextProperty] = new Binding(nameof(host.Title)) { Source = host } });
        bar.Children.Add(new TextBlock { VerticalAlignment = VerticalAlignment.Center, [!TextBlock.TextProperty] = new Binding(nameof(host.Pitch)) { Source = host, StringFormat = "×{0:0.000}" } });
        var volume = new Slider { Width = 100, Maximum = 100, Margin = new(10, 0), [!RangeBase.ValueProperty] = new Binding(nameof(host.Volume)) { Source = host, Mode = BindingMode.TwoWay } };
        SetDock(volume, Dock.Right);
        Children.Insert(0, volume);
        Children.Insert(1, bar);
    }
}
