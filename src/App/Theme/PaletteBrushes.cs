using Avalonia;
using Avalonia.Media;

namespace FlowApp.App.Theme;

/// <summary>
/// Typed accessors for the page palette brushes. Using these instead of
/// {DynamicResource ...} strings catches typos at compile time.
///
/// Every access re-queries Application.Current, so the live resources are always seen.
/// </summary>
public static class PaletteBrushes
{
    /// <summary>
    /// Looks up a brush resource by key in the application resources.
    /// </summary>
    public static IBrush Get(string key)
    {
        // TryGetResource's result is ignored, so a missing key or no running application is not
        // reported here; Application.Current must be set before any accessor runs.
        Application.Current!.TryGetResource(key, null, out var v);
        // The cast throws if the resource is not a brush; a missing key yields null.
        return (IBrush)v!;
    }

    /// <summary>
    /// Each property calls Get on every read, so callers holding a returned brush won't see later
    /// resource changes unless they read again.
    /// </summary>
    public static IBrush Cream => Get("CreamBrush");
    public static IBrush BgInset => Get("BgInsetBrush");
    public static IBrush BgPage => Get("BgPageBrush");
    public static IBrush Sage => Get("SageBrush");
    public static IBrush Forest => Get("ForestBrush");
    public static IBrush Ink => Get("InkBrush");
    public static IBrush Burgundy => Get("BurgundyBrush");
    public static IBrush White => Get("WhiteBrush");
    public static IBrush ForestAlpha08 => Get("ForestAlpha08Brush");
    public static IBrush ForestAlpha10 => Get("ForestAlpha10Brush");
    public static IBrush ForestAlpha12 => Get("ForestAlpha12Brush");
    public static IBrush ForestAlpha15 => Get("ForestAlpha15Brush");
    public static IBrush ForestAlpha20 => Get("ForestAlpha20Brush");
    public static IBrush SageTint08 => Get("SageTint08Brush");
    public static IBrush SageTint15 => Get("SageTint15Brush");
}
