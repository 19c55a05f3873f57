// Stand-in for the player bar: Play/Pause, Stop, title, pitch ratio and volume of its BassPlayerHost.
using Avalonia.Controls;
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
    // This stand-in has no loop or speed controls to show.
    public bool IsLoopVisible { get; set; }
    public bool IsSpeedVisible { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        var host = Children.OfType<BassPlayerHost>().First();
        var play = new Button { Content = "▶ ❚❚" };
        var stop = new Button { Content = "■" };
        play.Click += (_, _) => host.PlayPause();
        stop.Click += (_, _) => RaiseEvent(new RoutedEventArgs(StopCommandExecutedEvent));
        var bar = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, Margin = new(10, 0) };
        bar.Children.AddRange([play, stop,
            new TextBlock { VerticalAlignment = VerticalAlignment.Center, [!TextBlock.TextProperty] = new Binding("Title") { Source = host } },
            new TextBlock { VerticalAlignment = VerticalAlignment.Center, [!TextBlock.TextProperty] = new Binding("Pitch") { Source = host, StringFormat = "×{0:0.000}" } }]);
        var volume = new Slider { Width = 100, Maximum = 100, [!!Slider.ValueProperty] = new Binding("Volume") { Source = host } };
        SetDock(volume, Dock.Right);
        Children.InsertRange(0, [volume, bar]);
    }
}
