/*
 * Shows one blinker indicator per key, left, right or hazard, as chosen by the Blinker setting.
 * Blinker telemetry events store the latest state and await a redraw that picks the lit or unlit
 * PNG for that setting. Before the first event the unlit image for the setting is drawn, and
 * without context args nothing is drawn.
 */
using MimeDex;
using VelmeTec.Actions;
using VelmeTec.Models;
using StreamDeckLib;
using StreamDeckLib.Messages;

namespace VelmeTec
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.blinkers")]
    public class BlinkersAction : KeypressBaseAction<BlinkersModel>
    {
        private const string c_hazardOff = "Images/Actions/Hazard.png";
        private const string c_hazardOn = "Images/Actions/HazardOn.png";
        private const string c_leftOff = "Images/Actions/Left.png";
        private const string c_leftOn = "Images/Actions/LeftOn.png";
        private const string c_rightOff = "Images/Actions/Right.png";
        private const string c_rightOn = "Images/Actions/RightOn.png";
        private BlinkerEventArguments? _lastState;

        /// <summary>
        /// Provides a property to get either "l", "r", or "h".
        /// This then determines which blinker gets flashed.
        /// Defaults to "h" for hazards.
        /// If something other than 'l' or 'r' is passed, hazard is default for the UI, but no changes to lights are made.
        /// </summary>
        private string BlinkerSetting => SettingsModel.Blinker.ToLower();

        public BlinkersAction()
        {
            ScsSdkTelemetry.Instance.BlinkerStateChanged += Instance_BlinkerStateChanged;
        }

        private async void Instance_BlinkerStateChanged(object? sender, BlinkerEventArguments blinkerEventArguments)
        {
            _lastState = blinkerEventArguments;
            await DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args is null) return Task.CompletedTask;
            if (_lastState is null) return SetInitialImage();

            // Hazard shows lit only while left and right are on together. With left on and right
            // off, "h" shows c_hazardOff and "l" shows c_leftOn. Any other setting sends an empty
            // image path.
            var image = BlinkerSetting switch
            {
                "l" => _lastState.BlinkerLeftOn ? c_leftOn : c_leftOff,
                "r" => _lastState.BlinkerRightOn ? c_rightOn : c_rightOff,
                "h" => _lastState.BlinkerRightOn && _lastState.BlinkerLeftOn ? c_hazardOn : c_hazardOff,
                _ => string.Empty,
            };

            return Manager.SetImageAsync(_args.context, image);
        }

        public override Task SetInitialImage()
        {
            Log.Write($"{nameof(BlinkersAction)}.{nameof(SetInitialImage)}", $"Value: {BlinkerSetting}");

            // Same mapping as DrawIcon but without state, so every choice is an unlit image.
            var image = BlinkerSetting switch
            {
                "l" => c_leftOff,
                "r" => c_rightOff,
                "h" => c_hazardOff,
                _ => string.Empty,
            };

            return Manager.SetImageAsync(_args.context, image);
        }
    }
}
