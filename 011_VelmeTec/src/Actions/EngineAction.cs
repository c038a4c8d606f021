/*
 * Shows the engine state on a key as one of three PNG images. It redraws on every engine telemetry
 * event and logs both flags each time.
 */
using MimeDex;
using StreamDeckLib;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.engine")]
    class EngineAction : KeypressBaseAction
    {
        private const string c_electricityOn = "Images/Actions/ElectricityOn.png";
        private const string c_engineOff = "Images/Actions/EngineOff.png";
        private const string c_engineOn = "Images/Actions/EngineOn.png";

        private EngineEventArgs? _lastState;

        public EngineAction()
        {
            ScsSdkTelemetry.Instance.EngineStateChanged += new EngineEvent(Instance_EngineStateChanged);
        }

        private void Instance_EngineStateChanged(object? sender, EngineEventArgs engineEventArgs)
        {
            Log.Write($"EngineAction.Instance_EngineStateChanged(){System.Environment.NewLine}EngineOn: {engineEventArgs.EngineOn}{System.Environment.NewLine}ElectricityOn: {engineEventArgs.ElectricityOn}", nameof(Instance_EngineStateChanged));
            _lastState = engineEventArgs;
            DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            // Later checks override earlier ones, so engine on beats electricity on, which beats
            // off. With electricity and engine both on, the engine-on image is shown.
            var imagePath = c_engineOff;
            if (_lastState.ElectricityOn) imagePath = c_electricityOn;
            if (_lastState.EngineOn) imagePath = c_engineOn;

            return Manager.SetImageAsync(_args.context, imagePath);
        }

        public override Task SetInitialImage()
        {
            // Shown before any engine event arrives and again after the app terminates. _args must
            // already be set.
            return Manager.SetImageAsync(_args!.context, c_engineOff);
        }
    }
}
