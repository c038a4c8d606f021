// Stand-in for InputSimulator's WindowsInput.InputSimulator (the package is not served).
// On Windows each key event goes to user32 SendInput; elsewhere it is written to standard error.
namespace WindowsInput
{
    public class InputSimulator
    {
        public KeyboardSimulator Keyboard { get; } = new KeyboardSimulator();
    }
}
