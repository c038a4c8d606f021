/*
 * Holds the configured key down for as long as the deck key is pressed, by sending key-down on
 * press and key-up on release instead of one press.
 */
using VelmeTec.Logic;
using VelmeTec.Models;
using StreamDeckLib.Messages;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    public abstract class KeyPressDualAction<T> : KeypressBaseAction<T> where T : IKeypressModel
    {
        public override async Task OnKeyDown(StreamDeckEventPayload args)
        {
            if (string.IsNullOrWhiteSpace(SettingsModel?.Keystroke))
            {
                await base.OnKeyDown(args);
                return;
            }

            var keyCode = Keypress.GetKeyCodeFromString(SettingsModel!.Keystroke!);
            _inputSimulator.Keyboard.KeyDown(keyCode);
            await base.OnKeyDown(args);
        }

        public override async Task OnKeyUp(StreamDeckEventPayload args)
        {
            if (string.IsNullOrWhiteSpace(SettingsModel?.Keystroke))
            {
                await base.OnKeyUp(args);
                return;
            }

            var keyCode = Keypress.GetKeyCodeFromString(SettingsModel!.Keystroke!);
            // Base OnKeyUp is skipped here because it would send a full press of the same key
            // again.
            _inputSimulator.Keyboard.KeyUp(keyCode);
        }
    }
}
