/*
 * Turns key names from settings into virtual key codes for simulated input. Strings longer than
 * one character are matched case-insensitively against a fixed table of navigation, modifier and
 * numpad names. A single character is resolved through the Windows keyboard layout, or by a
 * letter-or-digit rule on other systems.
 */
using System.Runtime.InteropServices;
using WindowsInput.Native;

namespace VelmeTec.Logic
{
    public class Keypress
    {
        [DllImport("user32.dll")]
        private static extern short VkKeyScan(char ch);

        public static VirtualKeyCode GetKeyCodeFromChar(char input)
        {
            // Outside Windows there is no keyboard layout to ask: a letter or digit gives its key
            // code on a US layout, anything else counts as unmapped.
            if (!OperatingSystem.IsWindows()) return char.IsAsciiLetterOrDigit(input) ? (VirtualKeyCode)char.ToUpperInvariant(input) : (VirtualKeyCode)(-1);
            // VkKeyScan packs the key code in the low byte and the shift state in the high byte,
            // and returns -1 when no key produces the character; the whole short is cast as it is.
            var virtualKey = VkKeyScan(input);
            return (VirtualKeyCode)virtualKey;
        }

        public static VirtualKeyCode GetKeyCodeFromString(string input)
        {
            // Null or empty input gives default, the zero key code, the same result as an unknown
            // name.
            if (string.IsNullOrEmpty(input)) return default;
            input = input.ToLower();
            // Example: "PageUp" is lowercased to "pageup" and maps to PRIOR, while "a" goes to the
            // single-character path.
            if (input.Length > 1)
            {
                return input switch
                {
                    "insert" => VirtualKeyCode.INSERT,
                    "delete" => VirtualKeyCode.DELETE,
                    "pageup" => VirtualKeyCode.PRIOR,
                    "pagedown" => VirtualKeyCode.NEXT,

                    "space" => VirtualKeyCode.SPACE,

                    "shift" => VirtualKeyCode.SHIFT,
                    "ctrl" => VirtualKeyCode.CONTROL,
                    "alt" => VirtualKeyCode.MENU,

                    "numpad0" => VirtualKeyCode.NUMPAD0,
                    "numpad1" => VirtualKeyCode.NUMPAD1,
                    "numpad2" => VirtualKeyCode.NUMPAD2,
                    "numpad3" => VirtualKeyCode.NUMPAD3,
                    "numpad4" => VirtualKeyCode.NUMPAD4,
                    "numpad5" => VirtualKeyCode.NUMPAD5,
                    "numpad6" => VirtualKeyCode.NUMPAD6,
                    "numpad7" => VirtualKeyCode.NUMPAD7,
                    "numpad8" => VirtualKeyCode.NUMPAD8,
                    "numpad9" => VirtualKeyCode.NUMPAD9,

                    "numpaddivide" => VirtualKeyCode.DIVIDE,
                    "numpadmultiply" => VirtualKeyCode.MULTIPLY,
                    "numpadsubtract" => VirtualKeyCode.SUBTRACT,
                    "numpadadd" => VirtualKeyCode.ADD,
                    "numpadenter" => VirtualKeyCode.RETURN,
                    "numpaddecimal" => VirtualKeyCode.DECIMAL,

                    _ => default,                        //No match found in list
                };
            }
            return GetKeyCodeFromChar(input[0]);                    // else, return single character keycode
        }
    }
}
