/*
 * Switches a label, and optionally an icon, between normal and hover brushes and opacities as the
 * pointer enters and leaves a trigger element, using values captured when Attach is called.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Media;
using FlowApp.App.Controls;

namespace FlowApp.App
{
    internal static class HoverLinkHelper
    {
        public static void Attach(InputElement trigger, TextBlock label,
            IBrush normal, IBrush hover, Icon? icon = null,
            IBrush? iconNormal = null, IBrush? iconHover = null,
            double normalOpacity = 1, double hoverOpacity = 1)
        {
            trigger.PointerEntered += (_, __) =>
            {
                label.Foreground = hover;
                label.Opacity = hoverOpacity;
                if (icon != null)
                {
                    // The icon keeps its current stroke when no hover brush is given, though its
                    // opacity still changes.
                    if (iconHover != null) icon.Stroke = iconHover;
                    // The icon shares the label's opacity values.
                    icon.Opacity = hoverOpacity;
                }
            };
            trigger.PointerExited += (_, __) =>
            {
                label.Foreground = normal;
                label.Opacity = normalOpacity;
                if (icon != null)
                {
                    if (iconNormal != null) icon.Stroke = iconNormal;
                    icon.Opacity = normalOpacity;
                }
            };
        }
    }
}
