/*
 * Shows a high-beam key with two PNG images and redraws on each lights telemetry event.
 */
using MimeDex;
using StreamDeckLib;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.highbeam")]
    public class HighBeamAction : KeypressBaseAction
    {
        private const string c_beamHigh = "Images/Actions/LightsHighOn.png";
        private const string c_beamLow = "Images/Actions/LightsHighOff.png";

        /// <summary>
        /// Latest lights event. It stays null until the first one arrives, so DrawIcon falls back
        /// to the initial image.
        /// </summary>
        private LightsEventArguments? _lastState;

        public HighBeamAction()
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

            // The high image needs both BeamLowOn and BeamHighOn. BeamHighOn alone, for example,
            // shows the low image.
            return Manager.SetImageAsync(_args.context, _lastState.BeamLowOn && _lastState.BeamHighOn ? c_beamHigh : c_beamLow);
        }

        public override Task SetInitialImage()
        {
            // Shown before any lights event arrives; _args must already be set.
            return Manager.SetImageAsync(_args!.context, c_beamLow);
        }
    }
}
