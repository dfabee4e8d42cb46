using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using FlowApp.Audio;

namespace FlowApp.App;

/// <summary>
/// Holds the palette resources and, on the desktop, opens the main window over the packs found in
/// the default folders. Other lifetimes, such as headless tests, get the resources only.
/// </summary>
public partial class App : Application
{
    public override void Initialize() => AvaloniaXamlLoader.Load(this);

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            var packs = SoundPackManager.CreateDefault();
            packs.DiscoverPacks();
            desktop.MainWindow = new MainWindow(packs);
        }
        base.OnFrameworkInitializationCompleted();
    }
}
