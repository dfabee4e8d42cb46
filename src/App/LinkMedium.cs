/*
 * Declares an enum of two mediums, QuickMenu (0) and FullWindow (1).
 */
namespace FlowApp.App;

public enum LinkMedium
{
    QuickMenu,
    FullWindow,
}
