/*
 * A dial action for suspension adjustment that shows front, back or reset imagery and holds a
 * configured key while the Stream Deck key is pressed. The constructor reads five key templates
 * and sets TickKeypressDuration for the base class. DrawIcon chooses the touch-strip image from
 * AdjustmentType and the key image from type plus direction. OnKeyDown presses the configured key
 * before the base handling runs, and OnKeyUp releases that same key.
 */
using VelmeTec.Logic;
using VelmeTec.Models;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.IO;
using System.Threading.Tasks;
using WindowsInput.Native;

namespace VelmeTec.Actions.Dial
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.suspension")]
    public class SuspensionAction : DialBaseAction<SuspensionModel>
    {
        private const string c_svgSuspensionBackDown = "Images/Actions/SVG/SuspensionBackDown.svg";
        private const string c_svgSuspensionBackUp = "Images/Actions/SVG/SuspensionBackUp.svg";
        private const string c_svgSuspensionBigBack = "Images/Actions/SVG/SuspensionBackBig.svg";
        private const string c_svgSuspensionBigFront = "Images/Actions/SVG/SuspensionFrontBig.svg";
        private const string c_svgSuspensionBigReset = "Images/Actions/SVG/SuspensionResetBig.svg";
        private const string c_svgSuspensionFrontDown = "Images/Actions/SVG/SuspensionFrontDown.svg";
        private const string c_svgSuspensionFrontUp = "Images/Actions/SVG/SuspensionFrontUp.svg";
        private const string c_svgSuspensionReset = "Images/Actions/SVG/SuspensionReset.svg";
        private readonly string _svgSuspensionBackDown;
        private readonly string _svgSuspensionBackUp;
        private readonly string _svgSuspensionFrontDown;
        private readonly string _svgSuspensionFrontUp;
        private readonly string _svgSuspensionReset;

        public SuspensionAction()
        {
            // Consumed by the base class; the value's unit is defined there.
            TickKeypressDuration = 250;
            _svgSuspensionBackDown = File.ReadAllText(c_svgSuspensionBackDown);
            _svgSuspensionBackUp = File.ReadAllText(c_svgSuspensionBackUp);
            _svgSuspensionFrontDown = File.ReadAllText(c_svgSuspensionFrontDown);
            _svgSuspensionFrontUp = File.ReadAllText(c_svgSuspensionFrontUp);
            _svgSuspensionReset = File.ReadAllText(c_svgSuspensionReset);
        }

        public override Task DrawIcon()
        {
            Log.Write("Suspension.DrawIcon()", "DrawIcon");

            switch (SettingsModel.AdjustmentType)
            {
                case "f": Manager.SetDialFeedbackAsync(_args.context, CanvasPayload.Create(c_svgSuspensionBigFront)); break;
                case "b": Manager.SetDialFeedbackAsync(_args.context, CanvasPayload.Create(c_svgSuspensionBigBack)); break;
                default: Manager.SetDialFeedbackAsync(_args.context, CanvasPayload.Create(c_svgSuspensionBigReset)); break;
            }

            // Concatenates a type ("f" or "b") with a direction ("u" or "d"), so front plus down
            // gives "fd". Any other pair falls through to the reset image, including a reset type
            // or null parts, which concatenate as empty.
            return (SettingsModel.AdjustmentType + SettingsModel.AdjustmentDirection) switch
            {
                "fu" => Manager.SetSvgImageAsync(_args.context, _svgSuspensionFrontUp),
                "fd" => Manager.SetSvgImageAsync(_args.context, _svgSuspensionFrontDown),
                "bu" => Manager.SetSvgImageAsync(_args.context, _svgSuspensionBackUp),
                "bd" => Manager.SetSvgImageAsync(_args.context, _svgSuspensionBackDown),
                _ => Manager.SetSvgImageAsync(_args.context, _svgSuspensionReset),
            };
        }

        /// <summary>
        /// With no keystroke configured, the base handling runs alone. Otherwise the key goes down
        /// first, so the base handling runs while it is already held.
        /// </summary>
        public override async Task OnKeyDown(StreamDeckEventPayload args)
        {
            if (string.IsNullOrWhiteSpace(SettingsModel?.Keystroke))
            {
                await base.OnKeyDown(args);
                return;
            }

            VirtualKeyCode keyCode = Keypress.GetKeyCodeFromString(SettingsModel.Keystroke);
            _inputSimulator.Keyboard.KeyDown(keyCode);
            await base.OnKeyDown(args);
        }

        /// <summary>
        /// With a keystroke configured, this releases the parsed key and returns without calling
        /// base.OnKeyUp.
        /// </summary>
        public override async Task OnKeyUp(StreamDeckEventPayload args)
        {
            if (string.IsNullOrWhiteSpace(SettingsModel?.Keystroke))
            {
                await base.OnKeyUp(args);
                return;
            }

            VirtualKeyCode keyCode = Keypress.GetKeyCodeFromString(SettingsModel.Keystroke);
            _inputSimulator.Keyboard.KeyUp(keyCode);
        }

        /// <summary>
        /// The initial and regular images are identical because nothing here depends on telemetry
        /// state.
        /// </summary>
        public override Task SetInitialImage() => DrawIcon();
    }
}
