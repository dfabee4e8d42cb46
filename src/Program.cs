using Avalonia;

namespace FlowApp;

/// <summary>The desktop start: Avalonia picks the platform, and App opens the main window.</summary>
public static class Program
{
    [STAThread]
    public static void Main(string[] args) =>
        AppBuilder.Configure<App.App>()
            .UsePlatformDetect()
            .StartWithClassicDesktopLifetime(args);
}
