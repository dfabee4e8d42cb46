/*
 * Builds shared font family objects from one embedded resource folder, each naming a family after
 * the "#" fragment.
 */
using Avalonia.Media;

namespace FlowApp.App.Theme;

/// <summary>
/// Font family typed accessors. Bundled under Resources/Fonts/.
/// </summary>
public static class Typography
{
    private const string Base = "avares://eltaTix/Resources/Fonts";

    /// <summary>
    /// All three Cormorant fields hold the same family string, so the field name alone does not
    /// select a weight.
    /// </summary>
    public static readonly FontFamily CormorantRegular   = new($"{Base}#Cormorant Garamond");
    public static readonly FontFamily CormorantSemiBold  = new($"{Base}#Cormorant Garamond");
    public static readonly FontFamily CormorantBold      = new($"{Base}#Cormorant Garamond");
    /// <summary>
    /// All three Inter fields likewise share one family string.
    /// </summary>
    public static readonly FontFamily InterRegular       = new($"{Base}#Inter");
    public static readonly FontFamily InterMedium        = new($"{Base}#Inter");
    public static readonly FontFamily InterSemiBold      = new($"{Base}#Inter");
}
