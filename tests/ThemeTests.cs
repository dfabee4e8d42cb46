/*
 * Checks theme resources in a headless Avalonia app. Every palette brush must resolve, and each
 * typography family must map to a bundled font face with the right weight. Every icon geometry
 * must parse to a non-empty shape. HoverLinkHelper must restyle a label and an icon while the
 * pointer is over a trigger and restore them when it leaves.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using FlowApp.App;
using FlowApp.App.Controls;
using FlowApp.App.Theme;

namespace FlowApp.Tests;

public class ThemeTests
{
    [AvaloniaFact]
    public void EveryPaletteBrushResolvesFromTheAppResources()
    {
        // Reads every public static property of PaletteBrushes. A solid color brush on each shows
        // that its resource lookup succeeded.
        var brushes = typeof(PaletteBrushes).GetProperties().Select(p => p.GetValue(null));
        Assert.All(brushes, b => Assert.IsAssignableFrom<ISolidColorBrush>(b));
    }

    [AvaloniaTheory]
    [InlineData(nameof(Typography.CormorantRegular), "Cormorant Garamond", 400)]
    [InlineData(nameof(Typography.CormorantSemiBold), "Cormorant Garamond", 600)]
    [InlineData(nameof(Typography.CormorantBold), "Cormorant Garamond", 700)]
    [InlineData(nameof(Typography.InterRegular), "Inter", 400)]
    [InlineData(nameof(Typography.InterMedium), "Inter", 500)]
    [InlineData(nameof(Typography.InterSemiBold), "Inter", 600)]
    public void TypographyFamiliesResolveToTheBundledFonts(string field, string family, int weight)
    {
        // Each typography member is read as a public static field by the name passed in.
        var fontFamily = (FontFamily)typeof(Typography).GetField(field)!.GetValue(null)!;

        Assert.True(FontManager.Current.TryGetGlyphTypeface(new Typeface(fontFamily, FontStyle.Normal, (FontWeight)weight), out var glyphs));
        // Faces outside regular and bold name their weight too, as in "Inter Medium".
        Assert.StartsWith(family, glyphs.FamilyName);
        // The exact weight is checked, so a lookup that falls back to a face of another weight
        // fails.
        Assert.Equal((FontWeight)weight, glyphs.Weight);
    }

    [AvaloniaFact]
    public void EveryIconGeometryParsedToAShape()
    {
        var icons = typeof(Icons).GetFields().Select(f => (f.Name, Bounds: ((Geometry)f.GetValue(null)!).Bounds));
        // Pins the icon set at 16 fields, so adding or removing an icon means updating this count.
        Assert.Equal(16, icons.Count());
        // Width plus height lets a purely horizontal or vertical line pass, and the field name
        // becomes the failure message.
        Assert.All(icons, i => Assert.True(i.Bounds.Width + i.Bounds.Height > 0, i.Name));
    }

    [AvaloniaTheory]
    [InlineData(true)]
    [InlineData(false)]
    public void HoverLinkRestylesLabelAndIconWhileThePointerIsOver(bool iconHoverGiven)
    {
        var label = new TextBlock { Text = "link", Foreground = Brushes.Green };
        var icon = new Icon { Data = Icons.ChevronRight, Stroke = Brushes.Green };
        // The transparent background makes the whole 100 × 30 border hit-testable, not just the
        // label's text.
        var trigger = new Border { Width = 100, Height = 30, Background = Brushes.Transparent, Child = label };
        var window = new Window { Width = 200, Height = 300, Content = new StackPanel { Children = { trigger, icon } } };
        window.Show();
        // Opacity goes from 1 to 0.5 on hover. When iconHoverGiven is false, no hover brush is
        // given for the icon.
        HoverLinkHelper.Attach(trigger, label, Brushes.Green, Brushes.Red, icon,
            Brushes.Green, iconHoverGiven ? Brushes.Red : null, normalOpacity: 1, hoverOpacity: 0.5);

        // (100, 10) falls inside the 30-pixel-high trigger at the top of the stack panel.
        window.MouseMove(new Point(100, 10));
        Assert.Equal((Brushes.Red, 0.5), (label.Foreground, label.Opacity));
        // Without an icon hover brush the stroke stays green, but the icon's opacity still follows
        // the hover.
        Assert.Equal((iconHoverGiven ? Brushes.Red : Brushes.Green, 0.5), (icon.Stroke, icon.Opacity));

        // Moving well below the trigger must restore the normal brushes and full opacity on both.
        window.MouseMove(new Point(100, 200));
        Assert.Equal((Brushes.Green, 1.0), (label.Foreground, label.Opacity));
        Assert.Equal((Brushes.Green, 1.0), (icon.Stroke, icon.Opacity));
    }
}
