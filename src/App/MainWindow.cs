using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using FlowApp.App.Controls;
using FlowApp.App.Theme;
using FlowApp.Audio;
using NAudio.Wave;

namespace FlowApp.App;

/// <summary>
/// Lists each device's packs in the manager's order; clicking a pack loads it and the status line
/// tells what was loaded or why it failed.
/// </summary>
public sealed class MainWindow : Window
{
    /// <summary>One output format for the whole program, so every cached pack fits the same output.</summary>
    private static readonly WaveFormat OutputFormat = WaveFormat.CreateIeeeFloatWaveFormat(44100, 2);

    private readonly SoundPackManager _packs;

    public MainWindow(SoundPackManager packs)
    {
        _packs = packs;
        Title = "eltaTix";
        Width = 420;
        Height = 560;
        Background = PaletteBrushes.BgPage;

        var list = new StackPanel { Margin = new Thickness(24), Spacing = 2 };
        foreach (var device in Enum.GetValues<SoundDevice>())
        {
            list.Children.Add(Header(device));
            foreach (var pack in packs.Packs(device))
            {
                list.Children.Add(Row(device, pack));
            }
        }
        Status = new TextBlock
        {
            FontFamily = Typography.InterRegular,
            Foreground = PaletteBrushes.Ink,
            TextWrapping = TextWrapping.Wrap,
            Margin = new Thickness(0, 16, 0, 0),
        };
        list.Children.Add(Status);
        Content = new ScrollViewer { Content = list };
    }

    /// <summary>The line that reports the last load.</summary>
    internal TextBlock Status { get; }

    private static Control Header(SoundDevice device) => new StackPanel
    {
        Orientation = Orientation.Horizontal,
        Spacing = 10,
        Margin = new Thickness(0, 16, 0, 6),
        Children =
        {
            new Icon { Data = device == SoundDevice.Keyboard ? Icons.Keyboard : Icons.Mouse, Stroke = PaletteBrushes.Ink },
            new TextBlock
            {
                Text = device.ToString(),
                FontFamily = Typography.CormorantSemiBold,
                FontWeight = FontWeight.SemiBold,
                FontSize = 26,
                Foreground = PaletteBrushes.Ink,
                VerticalAlignment = VerticalAlignment.Center,
            },
        },
    };

    /// <summary>
    /// The whole row is the link's trigger, and it starts in the normal colours because
    /// HoverLinkHelper applies nothing until the pointer first leaves.
    /// </summary>
    private Control Row(SoundDevice device, SoundPackInfo pack)
    {
        var label = new TextBlock
        {
            Text = pack.Name,
            FontFamily = Typography.InterMedium,
            FontWeight = FontWeight.Medium,
            FontSize = 15,
            Foreground = PaletteBrushes.Forest,
            VerticalAlignment = VerticalAlignment.Center,
        };
        var chevron = new Icon { Data = Icons.ChevronRight, Stroke = PaletteBrushes.Forest };
        DockPanel.SetDock(chevron, Dock.Right);
        var row = new Border
        {
            Background = Brushes.Transparent,
            Cursor = new Cursor(StandardCursorType.Hand),
            Padding = new Thickness(34, 6, 0, 6),
            Child = new DockPanel { Children = { chevron, label } },
        };
        HoverLinkHelper.Attach(row, label, PaletteBrushes.Forest, PaletteBrushes.Sage,
            chevron, PaletteBrushes.Forest, PaletteBrushes.Sage);
        row.Tapped += (_, _) => Load(device, pack);
        return row;
    }

    private async void Load(SoundDevice device, SoundPackInfo pack)
    {
        Status.Text = $"Loading {pack.Name}…";
        try
        {
            var loaded = await _packs.LoadPackAsync(device, pack.Id, OutputFormat);
            Status.Text = $"Loaded {pack.Name}: {loaded.Sounds.Count} sounds";
        }
        catch (Exception e)
        {
            Status.Text = e.Message;
        }
    }
}
