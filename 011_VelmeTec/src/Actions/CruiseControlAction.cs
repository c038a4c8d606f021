/*
 * Draws a cruise-control key in one of three roles chosen by KeyMode: plus, minus, or a status
 * display. The four SVG templates are read once at construction. Each cruise telemetry event is
 * stored and triggers a redraw that recolours the chosen template from that state. Before any
 * event, SetInitialImage shows gray or blank versions.
 */
using MimeDex;
using VelmeTec.Models;
using VelmeTec.Style;

namespace VelmeTec.Actions
{
    /// <summary>
    /// Obsolete. Replaced by the dial action.
    /// </summary>
    [Obsolete("Replaced by the Dial CruiseControlAction.")]
    public class CruiseControlAction : KeypressBaseAction<PlusMinusModel>
    {
        private const string c_svgCruiseBase = "Images/Actions/SVG/CruiseBlank.svg";
        private const string c_svgCruiseMinus = "Images/Actions/SVG/CruiseMinus.svg";
        private const string c_svgCruisePlus = "Images/Actions/SVG/CruisePlus.svg";
        private const string c_svgCruiseStatus = "Images/Actions/SVG/CruiseStatus.svg";

        private readonly string _svgCruiseBase;
        private readonly string _svgCruiseMinus;
        private readonly string _svgCruisePlus;
        private readonly string _svgCruiseStatus;
        private CruiseControlEventArguments? _lastState;

        public CruiseControlAction()
        {
            _svgCruiseBase = File.ReadAllText(c_svgCruiseBase);
            _svgCruiseMinus = File.ReadAllText(c_svgCruiseMinus);
            _svgCruisePlus = File.ReadAllText(c_svgCruisePlus);
            _svgCruiseStatus = File.ReadAllText(c_svgCruiseStatus);

            ScsSdkTelemetry.Instance.CruiseControlStateChanged += Instance_CruiseControlStateChanged;
        }

        private void Instance_CruiseControlStateChanged(object? sender, CruiseControlEventArguments eventArguments)
        {
            _lastState = eventArguments;

            DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args is null) return Task.CompletedTask;
            if (_lastState is null)
            {
                return SetInitialImage();
            }

            // Plus is green while cruise is on; minus is red only while on with SpeedKph above
            // zero; the status face is orange when on and its SPEED text reads OFF when off, else
            // kph for the Ets2 game value and mph for any other. Any other KeyMode, such as the
            // default display, uses the status face. Example: on with SpeedKph 0 leaves minus
            // gray.
            var image = SettingsModel.KeyMode switch
            {
                "plus" => _svgCruisePlus.Replace("{{COLOR}}", _lastState.On ? SvgColors.Green : SvgColors.Gray),
                "minus" => _svgCruiseMinus.Replace("{{COLOR}}", _lastState.On && _lastState.SpeedKph > 0 ? SvgColors.Red : SvgColors.Gray),
                _ => _svgCruiseStatus.Replace("{{COLOR}}", _lastState.On ? SvgColors.Orange : SvgColors.Gray).Replace("SPEED", !_lastState.On ? "OFF" : ScsSdkTelemetry.Instance.Variables.Game == ScsGame.Ets2 ? _lastState.SpeedKph.ToString() : _lastState.SpeedMph.ToString())
            };

            return Manager.SetSvgImageAsync(_args.context, image);
        }

        public override Task SetInitialImage()
        {
            // The status fallback is the uncoloured base template, which has no SPEED text to
            // fill.
            var image = SettingsModel.KeyMode switch
            {
                "plus" => _svgCruisePlus.Replace("{{COLOR}}", SvgColors.Gray),
                "minus" => _svgCruiseMinus.Replace("{{COLOR}}", SvgColors.Gray),
                _ => _svgCruiseBase
            };

            return Manager.SetSvgImageAsync(_args.context, image);
        }
    }
}
