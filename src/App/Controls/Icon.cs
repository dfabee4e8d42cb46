using Avalonia.Media;

namespace FlowApp.App.Controls;

/// <summary>
/// Strokes one of the <see cref="Theme.Icons"/> geometries at their own 0–24 coordinates, so the
/// control is 24×24 and nothing is stretched. Caps are round because the icons draw dots as
/// zero-length lines, which a flat cap would not show.
/// </summary>
public class Icon : Avalonia.Controls.Shapes.Path
{
    public Icon()
    {
        Width = 24;
        Height = 24;
        StrokeThickness = 1.75;
        StrokeLineCap = PenLineCap.Round;
        StrokeJoin = PenLineJoin.Round;
    }
}
