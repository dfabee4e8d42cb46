/*
 * Declares an enum of two sound devices, Keyboard (0) and Mouse (1).
 */
namespace FlowApp.Audio;

public enum SoundDevice
{
    Keyboard,
    Mouse,
}
