/*
 * Declares four hook event kinds, pairing key and mouse with down and up.
 */
namespace FlowApp.Input;

public enum HookEventKind
{
    KeyDown,
    KeyUp,
    MouseDown,
    MouseUp,
}
