/*
 * Drives the main window headlessly. It builds keyboard and mouse packs in a temporary folder and
 * checks the order of the pack list's text blocks. It then clicks rows and waits for the status
 * line to leave its loading state. Click and WaitForLoad are the helpers that simulate a left
 * click and pump the UI dispatcher.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using FlowApp.App;

namespace FlowApp.Tests;

public class MainWindowTests
{
    [AvaloniaFact]
    public void ListsBothDevicesPacksInOrder_AndClickingARowLoadsIt()
    {
        using var temp = new TempPacks();
        temp.Add(temp.Keyboard, "zebra", "Zebra", "a.wav");
        temp.Add(temp.Keyboard, "keyboard-kf51", "KF51", "a.wav", "b.wav");
        temp.Add(temp.Mouse, "mouse-cl51", "CL51", "click.wav");
        var window = new MainWindow(temp.Discover());
        window.Show();

        var texts = window.GetLogicalDescendants().OfType<TextBlock>().ToList();
        // Null texts are filtered out. The curated keyboard-kf51 pack lists before Zebra even
        // though Z sorts after K only by name.
        Assert.Equal(["Keyboard", "KF51", "Zebra", "Mouse", "CL51"], texts.Select(t => t.Text).Where(t => t != null));

        Click(window, texts.Single(t => t.Text == "KF51"));
        Assert.Equal("Loaded KF51: 2 sounds", WaitForLoad(window));

        // The file is overwritten after discovery, so the row still appears and the failure only
        // shows when the pack is loaded.
        File.WriteAllText(Path.Combine(temp.Mouse, "mouse-cl51", "click.wav"), "not a wav");
        Click(window, texts.Single(t => t.Text == "CL51"));
        Assert.StartsWith("Not a WAVE file", WaitForLoad(window));
    }

    private static void Click(Window window, Control target)
    {
        // The point (2, 2) inside the target is translated to window coordinates, because the
        // headless mouse events take window positions.
        var point = target.TranslatePoint(new Point(2, 2), window)!.Value;
        window.MouseDown(point, MouseButton.Left);
        window.MouseUp(point, MouseButton.Left);
    }

    private static string? WaitForLoad(MainWindow window)
    {
        // Polls for at most 500 rounds of 10 ms, about five seconds. If loading is still running
        // at that point, the "Loading" text is returned and the caller's assertion fails.
        for (var i = 0; i < 500 && window.Status.Text?.StartsWith("Loading") == true; i++)
        {
            Thread.Sleep(10);
            // Runs queued UI work so that the load's status update can reach the window.
            Dispatcher.UIThread.RunJobs();
        }
        return window.Status.Text;
    }
}
