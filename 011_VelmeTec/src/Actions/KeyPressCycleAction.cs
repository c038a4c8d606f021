/*
 * Lets a key either rotate its display mode or act as a keystroke key. When the model's
 * KeypressAction is "cycle", key up calls the subclass's SwitchAndUpdateMode instead of the base
 * keystroke handling.
 */
using VelmeTec.Models;
using StreamDeckLib.Messages;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    public abstract class KeyPressCycleAction<T> : KeypressBaseAction<T> where T : IKeypressCycleModel
    {
        public abstract Task SwitchAndUpdateMode(StreamDeckEventPayload args);

        public override async Task OnKeyUp(StreamDeckEventPayload args)
        {
            if (SettingsModel!.KeypressAction == "cycle") await SwitchAndUpdateMode(args);
            else await base.OnKeyUp(args);
        }
    }
}
