/*
 * Turns polled key state into one-shot presses: a static flag per key records that the current
 * press was already reported, so only the first poll seeing the key down returns true.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace ModsStudioLib.Utils;

public static class KeyboardUtils
{
    private static readonly Dictionary<Key, bool> keyStates = new Dictionary<Key, bool>();

    public static bool IsKeyDownOnce(Key key)
    {
        if (!keyStates.ContainsKey(key))
        {
            keyStates[key] = false;
        }
        if (Keyboard.IsKeyDown(key) && !keyStates[key])
        {
            keyStates[key] = true;
            return true;
        }
        // The flag clears only on a poll that sees the key up.
        if (Keyboard.IsKeyUp(key) && keyStates[key])
        {
            keyStates[key] = false;
        }
        return false;
    }
}
