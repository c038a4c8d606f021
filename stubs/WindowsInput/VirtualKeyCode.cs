// Stand-in for InputSimulator's WindowsInput.Native.VirtualKeyCode (the package is not served):
// the Windows virtual-key codes that callers name.
namespace WindowsInput.Native
{
    public enum VirtualKeyCode
    {
        RETURN = 0x0D,
        SHIFT = 0x10,
        CONTROL = 0x11,
        MENU = 0x12,
        SPACE = 0x20,
        PRIOR = 0x21,
        NEXT = 0x22,
        INSERT = 0x2D,
        DELETE = 0x2E,
        NUMPAD0 = 0x60,
        NUMPAD1 = 0x61,
        NUMPAD2 = 0x62,
        NUMPAD3 = 0x63,
        NUMPAD4 = 0x64,
        NUMPAD5 = 0x65,
        NUMPAD6 = 0x66,
        NUMPAD7 = 0x67,
        NUMPAD8 = 0x68,
        NUMPAD9 = 0x69,
        MULTIPLY = 0x6A,
        ADD = 0x6B,
        SUBTRACT = 0x6D,
        DECIMAL = 0x6E,
        DIVIDE = 0x6F,
    }
}
