using Avalonia;
using Avalonia.Headless;

[assembly: AvaloniaTestApplication(typeof(FlowApp.Tests.TestApp))]

namespace FlowApp.Tests;

/// <summary>
/// Runs the program's own App headless, drawn by Skia so that the bundled fonts really load.
/// </summary>
public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App.App>()
        .UseSkia()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });
}
