// Stand-in for InputSimulator's keyboard simulator (the package is not served).
// On Windows each key event goes to user32 SendInput; elsewhere it is written to standard error
// as "WindowsInput: KeyDown NAME (0xCODE)".
using System.Runtime.InteropServices;
using WindowsInput.Native;

namespace WindowsInput
{
    public class KeyboardSimulator
    {
        private const uint c_inputKeyboard = 1;
        private const uint c_keyEventExtendedKey = 0x0001;
        private const uint c_keyEventKeyUp = 0x0002;

        public KeyboardSimulator KeyDown(VirtualKeyCode keyCode)
        {
            Send(keyCode, keyUp: false);
            return this;
        }

        public KeyboardSimulator KeyPress(VirtualKeyCode keyCode)
        {
            Send(keyCode, keyUp: false);
            Send(keyCode, keyUp: true);
            return this;
        }

        public KeyboardSimulator KeyUp(VirtualKeyCode keyCode)
        {
            Send(keyCode, keyUp: true);
            return this;
        }

        /// <summary>
        /// Holds the modifier while the key is pressed: modifier down, key down, key up, modifier up.
        /// </summary>
        public KeyboardSimulator ModifiedKeyStroke(VirtualKeyCode modifierKeyCode, VirtualKeyCode keyCode)
        {
            Send(modifierKeyCode, keyUp: false);
            KeyPress(keyCode);
            Send(modifierKeyCode, keyUp: true);
            return this;
        }

        private static bool IsExtendedKey(VirtualKeyCode keyCode) => keyCode is VirtualKeyCode.INSERT or VirtualKeyCode.DELETE
            or VirtualKeyCode.PRIOR or VirtualKeyCode.NEXT or VirtualKeyCode.DIVIDE;

        /// <summary>
        /// Each call makes its own SendInput call, so KeyPress makes two and ModifiedKeyStroke
        /// makes four, where InputSimulator sends a whole stroke in one batch. The count SendInput
        /// returns is ignored here, whereas InputSimulator throws when fewer inputs went through
        /// than were given.
        /// </summary>
        private static void Send(VirtualKeyCode keyCode, bool keyUp)
        {
            if (!OperatingSystem.IsWindows())
            {
                Console.Error.WriteLine($"WindowsInput: {(keyUp ? "KeyUp" : "KeyDown")} {keyCode} (0x{(int)keyCode:X2})");
                return;
            }

            var input = new Input
            {
                Type = c_inputKeyboard,
                Union = new InputUnion
                {
                    Keyboard = new KeyboardInput
                    {
                        VirtualKey = (ushort)keyCode,
                        Flags = (keyUp ? c_keyEventKeyUp : 0) | (IsExtendedKey(keyCode) ? c_keyEventExtendedKey : 0),
                    }
                }
            };
            SendInput(1, new[] { input }, Marshal.SizeOf<Input>());
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint inputCount, Input[] inputs, int size);

        [StructLayout(LayoutKind.Sequential)]
        private struct Input
        {
            public uint Type;
            public InputUnion Union;
        }

        /// <summary>
        /// The mouse member is there only so the union has the size Windows expects.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct InputUnion
        {
            [FieldOffset(0)] public MouseInput Mouse;
            [FieldOffset(0)] public KeyboardInput Keyboard;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct KeyboardInput
        {
            public ushort VirtualKey;
            public ushort ScanCode;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MouseInput
        {
            public int X;
            public int Y;
            public uint MouseData;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }
    }
}
