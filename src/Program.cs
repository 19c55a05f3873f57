using Avalonia;

namespace HanumanInstitute.Player432Hz;

/// <summary>Starts the program.</summary>
internal static class Program
{
    [STAThread]
    public static void Main(string[] args) =>
        AppBuilder.Configure<App>().UsePlatformDetect().StartWithClassicDesktopLifetime(args);
}
