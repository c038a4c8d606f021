/*
 * Mirrors the game's beacon state on a key: each beacon telemetry event is stored and triggers a
 * redraw that picks the on or off PNG. Until the first event arrives the off image is shown, and
 * without context args nothing is drawn.
 */
using MimeDex;
using StreamDeckLib;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.beacon")]
    public class BeaconAction : KeypressBaseAction
    {
        private const string c_beaconOff = "Images/Actions/BeaconOff.png";

        private const string c_beaconOn = "Images/Actions/BeaconOn.png";

        private BeaconEventArgs? _lastState;

        public BeaconAction()
        {
            ScsSdkTelemetry.Instance.BeaconStateChanged += Instance_BeaconStateChanged;
        }

        private void Instance_BeaconStateChanged(object sender, BeaconEventArgs beaconEventArguments)
        {
            _lastState = beaconEventArguments;

            DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args is null) return Task.CompletedTask;
            // No telemetry has arrived yet, so there is no state to show and the off image stands
            // in.
            if (_lastState is null) return SetInitialImage();

            return Manager.SetImageAsync(_args.context, _lastState.BeaconOn
                ? c_beaconOn
                : c_beaconOff);
        }

        public override Task SetInitialImage()
        {
            return Manager.SetImageAsync(_args.context, c_beaconOff);
        }
    }
}
