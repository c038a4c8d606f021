/*
 * Base for keypress actions. It keeps the latest event payload, whose context every image call
 * uses, and sends an optional configured keystroke on key release. It also sets the DrawIcon and
 * SetInitialImage contract that subclasses implement. The non-generic class binds the settings
 * model to KeypressModel. Appear, settings and property-inspector events store the payload and
 * show the initial image. On appear the pro flag is read from Program, and afterwards the
 * telemetry singleton is asked to update with its last data.
 */
using MimeDex;
using VelmeTec.Logic;
using VelmeTec.Models;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.Threading.Tasks;
using WindowsInput;

namespace VelmeTec.Actions
{
    public abstract class KeypressBaseAction : KeypressBaseAction<KeypressModel>
    {
        protected KeypressBaseAction()
        {
        }
    }

    public abstract class KeypressBaseAction<T> : BaseStreamDeckActionWithSettingsModel<T>
        where T : IKeypressModel
    {
        protected const string c_ProFeatureImage = "Images/Actions/ProFeature.png";

        protected readonly InputSimulator _inputSimulator;

        /// <summary>
        /// Null until an appear, settings, property-inspector or device-connect event arrives.
        /// Subclasses' DrawIcon returns early while it is null, and SetInitialImage assumes it is
        /// set.
        /// </summary>
        protected StreamDeckEventPayload? _args;
        protected bool _keyVisible;
        /// <summary>
        /// Copied from Program.Ms2ProActivated on each appear. Until then it is false, so pro-only
        /// views show the pro image.
        /// </summary>
        protected bool _ms2ProActivated;

        public KeypressBaseAction()
        {
            _inputSimulator = new InputSimulator();
        }

        public abstract Task DrawIcon();

        public abstract Task SetInitialImage();

        public override async Task OnApplicationDidTerminateAsync(StreamDeckEventPayload args)
        {
            await base.OnApplicationDidTerminateAsync(args);
            // Resets the key to its idle image after the base handler runs.
            await SetInitialImage();
        }

        public override async Task OnDeviceDidConnect(StreamDeckEventPayload args)
        {
            Log.Write("KeypressBaseAction<T>.OnDeviceDidConnect", nameof(OnDeviceDidConnect));
            _args = args;
            await base.OnDeviceDidConnect(args);
        }

        public override async Task OnDidReceiveSettings(StreamDeckEventPayload args)
        {
            Log.Write("KeypressBaseAction<T>.OnDidReceiveSettings", nameof(OnDidReceiveSettings));
            _args = args;
            await base.OnDidReceiveSettings(args);
            await SetInitialImage();
        }

        public override async Task OnKeyUp(StreamDeckEventPayload args)
        {
            Log.Write("KeypressBaseAction<T>.OnKeyUp", nameof(OnKeyUp));
            // With no keystroke configured, the release goes only to the base handler. Otherwise a
            // full press and release of the parsed key is sent first.
            if (string.IsNullOrWhiteSpace(SettingsModel?.Keystroke))
            {
                await base.OnKeyUp(args);
                return;
            }

            var keyCode = Keypress.GetKeyCodeFromString(SettingsModel!.Keystroke!);
            _inputSimulator.Keyboard.KeyPress(keyCode);
            await base.OnKeyUp(args);
        }

        public override async Task OnPropertyInspectorDidAppear(StreamDeckEventPayload args)
        {
            Log.Write("KeypressBaseAction<T>.OnPropertyInspectorDidAppear", nameof(OnPropertyInspectorDidAppear));
            _args = args;
            await SetInitialImage();
        }

        public override async Task OnWillAppear(StreamDeckEventPayload args)
        {
            Log.Write("KeypressBaseAction<T>.OnWillAppear " + GetType().Name, nameof(OnWillAppear));
            _args = args;
            _keyVisible = true;
            await base.OnWillAppear(args);
            // Read after the base handler and before SetInitialImage, so the first image already
            // reflects the pro flag.
            _ms2ProActivated = Program.Ms2ProActivated;
            await SetInitialImage();
            Log.Write("ScsSdkTelemetry.Instance.SdkActive: " + ScsSdkTelemetry.Instance.SdkActive.ToString(), nameof(OnWillAppear));
            ScsSdkTelemetry.Instance.TriggerUpdateWithLastData();
        }

        public override async Task OnWillDisappear(StreamDeckEventPayload args)
        {
            Log.Write("KeypressBaseAction<T>.OnWillDisappear", nameof(OnWillDisappear));
            _keyVisible = false;
            await Task.CompletedTask;
        }

        public Task SetMs2ProImage()
        {
            return Manager.SetImageAsync(_args!.context, c_ProFeatureImage);
        }
    }
}
