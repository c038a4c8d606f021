/*
 * Shows the lights state on a key with three PNG images. It redraws on each lights telemetry event
 * and shows the off image until one arrives.
 */
using MimeDex;
using StreamDeckLib;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.lights")]
    public class LightsAction : KeypressBaseAction
    {
        private const string c_lightFull = "Images/Actions/LightsFull.png";
        private const string c_lightOff = "Images/Actions/LightsOff.png";
        private const string c_lightOn = "Images/Actions/LightsOn.png";

        private LightsEventArguments? _lastState;

        public LightsAction()
        {
            ScsSdkTelemetry.Instance.LightsStateChanged += new LightsEvent(Instance_LightsStateChanged);
        }

        private void Instance_LightsStateChanged(object? sender, LightsEventArguments lightsEventArguments)
        {
            _lastState = lightsEventArguments;
            DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            // Low beam takes priority over parking lights. Both on shows the full image, parking
            // only shows the on image, and neither shows the off image.
            var imagePath = c_lightOff;
            if (_lastState.BeamLowOn) imagePath = c_lightFull;
            else if (_lastState.ParkingLightsOn) imagePath = c_lightOn;

            return Manager.SetImageAsync(_args.context, imagePath);
        }

        public override Task SetInitialImage()
        {
            // Also called from the base class when the app terminates, which resets the key to
            // off.
            return Manager.SetImageAsync(_args!.context, c_lightOff);
        }
    }
}
