/*
 * Shows retarder telemetry on a Stream Deck key and on the dial's touch strip. The constructor
 * reads six SVG templates from disk once and subscribes to the shared telemetry instance. Each
 * state change is stored in _lastState and triggers a redraw. DrawIcon picks a touch-strip
 * renderer by ScreenMode and a key renderer by KeyMode. Every renderer swaps placeholder hex
 * colours in a template for colours derived from the current level. Until the first state arrives,
 * SetInitialImage draws everything in gray, and the stepped level bar is generated as an SVG
 * gradient that is injected into the template's empty defs element.
 */
using MimeDex;
using VelmeTec.Models;
using VelmeTec.Style;
using VelmeTec.Utils;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace VelmeTec.Actions.Dial
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.retarder")]
    public class RetarderAction : DialBaseAction<PlusMinusModel>
    {
        private const string c_svgRetarderBigDefault = "Images/Actions/SVG/RetarderBig.svg";
        private const string c_svgRetarderBigStatus = "Images/Actions/SVG/RetarderBigStatus.svg";
        private const string c_svgRetarderControls = "Images/Actions/SVG/RetarderControls.svg";
        private const string c_svgRetarderDefault = "Images/Actions/SVG/RetarderBlank.svg";
        private const string c_svgRetarderIcon = "Images/Actions/SVG/RetarderIcon.svg";
        private const string c_svgRetarderStatus = "Images/Actions/SVG/RetarderStatus.svg";
        private readonly string _svgRetarderBigDefault;
        private readonly string _svgRetarderBigStatus;
        private readonly string _svgRetarderControls;
        private readonly string _svgRetarderDefault;
        private readonly string _svgRetarderIcon;
        private readonly string _svgRetarderStatus;
        /// <summary>
        /// Holds the latest retarder event and stays null until the first one arrives. The
        /// properties below read it null-conditionally, so with no state RetarderAtMax is true
        /// (null equals null) while the other three are false.
        /// </summary>
        private RetarderEventArgs _lastState;

        public RetarderAction()
        {
            DialMode = DialRotateSimulationMode.SimpleClick;
            // Paths are relative to the working directory. File.ReadAllText throws if a template
            // is missing, so construction fails rather than drawing without it.
            _svgRetarderBigDefault = File.ReadAllText(c_svgRetarderBigDefault);
            _svgRetarderBigStatus = File.ReadAllText(c_svgRetarderBigStatus);
            _svgRetarderDefault = File.ReadAllText(c_svgRetarderDefault);
            _svgRetarderControls = File.ReadAllText(c_svgRetarderControls);
            _svgRetarderStatus = File.ReadAllText(c_svgRetarderStatus);
            _svgRetarderIcon = File.ReadAllText(c_svgRetarderIcon);
            ScsSdkTelemetry.Instance.RetarderStateChanged += Instance_RetarderStateChanged;
        }

        private bool RetarderAtMax => _lastState?.RetarderLevel == _lastState?.RetarderStepCount;
        private bool RetarderAtMin => _lastState?.RetarderLevel == 0;
        private bool RetarderAvailable => _lastState?.RetarderStepCount > 0;
        private bool RetarderOn => _lastState?.RetarderLevel > 0;

        /// <summary>
        /// Builds hard-edged gradient stops so that each retarder step becomes a solid band, orange
        /// below the current level and gray above it, separated by transparent gaps. For example, 4
        /// steps give a width of 0.25: step 0 spans 0.00–0.24, a gap follows to 0.26, step 1 spans
        /// 0.26–0.49, and the last step spans 0.76–1.00. Callers invoke this only when
        /// RetarderAvailable is true, so _lastState is non-null and the step count is positive.
        /// </summary>
        private string GenerateRetarderPatternDefs()
        {
            double gap = 0.01;
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<defs>");
            sb.AppendLine("<linearGradient id=\"a\">"); // define patern a - retarder steps

            double stepWidth = 1.0 / _lastState.RetarderStepCount;

            for (int i = 0; i < _lastState.RetarderStepCount; i++)
            {
                // Calculate starting x offset for each stop
                double stopStart = i * stepWidth;
                // Calculate ending x offset for each stop
                double stopEnd = stopStart + stepWidth;

                // Define color of gradient stop
                string color = (i < _lastState.RetarderLevel) ? "orange" : "gray";

                // Adjust for some spacing
                if (i > 0)
                    stopStart += gap;

                // The first band keeps its left edge at 0 and the last keeps its right edge at 1,
                // so the bar fills the full width.
                if (i < _lastState.RetarderStepCount - 1)
                    stopEnd -= gap;

                sb.AppendLine($"<stop offset=\"{Num(stopStart)}\" stop-color=\"{color}\"/>");
                sb.AppendLine($"<stop offset=\"{Num(stopEnd)}\" stop-color=\"{color}\"/>");

                if (i < _lastState.RetarderStepCount - 1)
                {
                    // A zero-width jump to transparent, followed by a transparent span of twice
                    // the gap, ends exactly where the next band starts after its own gap shift.
                    sb.AppendLine($"<stop offset=\"{Num(stopEnd)}\" stop-color=\"transparent\"/>");
                    sb.AppendLine($"<stop offset=\"{Num(stopEnd + gap * 2.0)}\" stop-color=\"transparent\"/>");
                }
            }

            sb.AppendLine("</linearGradient>");
            // Gradient b inherits a's stops through xlink:href and adds object-bounding-box units
            // and repeat spreading.
            sb.AppendLine("<linearGradient xlink:href=\"#a\" id=\"b\" gradientUnits=\"objectBoundingBox\" spreadMethod=\"repeat\"/>"); // define patern b
            sb.AppendLine("</defs>");

            string retarderPatternDefsString = sb.ToString();
            return retarderPatternDefsString;
        }

        private void Instance_RetarderStateChanged(object sender, RetarderEventArgs eventArguments)
        {
            // DrawIcon's task is not awaited here, so the event handler returns before drawing
            // completes.
            _lastState = eventArguments;
            DrawIcon();
        }

        /// <summary>
        /// Writes two decimals with a dot separator regardless of the machine's locale, as SVG
        /// needs, so 1/3 becomes "0.33".
        /// </summary>
        private static string Num(double num) => num.ToString("f2", CultureInfo.InvariantCulture);

        private Task UpdateAndDrawDefaultButton()
        {
            // #ff2323 marks the status symbol and #d4ff2a marks the level bar. When steps exist,
            // the bar placeholder becomes transparent so the injected gradient shows through. The
            // gradient is injected only if the template contains the literal "<defs></defs>".
            string svg = _svgRetarderStatus.Replace("#ff2323", RetarderOn ? SvgColors.Orange : SvgColors.Gray);

            if (RetarderAvailable)
                svg = svg.Replace("<defs></defs>", GenerateRetarderPatternDefs()).Replace("#d4ff2a", "transparent");
            else
                svg = svg.Replace("#d4ff2a", SvgColors.Gray);

            return Manager.SetSvgImageAsync(_args.context, svg);
        }

        /// <summary>
        /// Colours the status symbol and the minus and plus markers. Minus turns red unless the
        /// level is 0, and plus turns green unless it is at the step count. With initial set, all
        /// three are gray, and the result is base64-encoded for the canvas payload.
        /// </summary>
        private Task UpdateAndDrawDefaultStatus(bool initial = false)
        {
            var svg = _svgRetarderBigDefault.Replace("#ff2323", RetarderOn && !initial ? SvgColors.Orange : SvgColors.Gray)
                                            .Replace("#ff1ec1", RetarderAtMin || initial ? SvgColors.Gray : SvgColors.Red)
                                            .Replace("#ffcb1f", RetarderAtMax || initial ? SvgColors.Gray : SvgColors.Green)
                                            .ToSvgBase64();

            return Manager.SetDialFeedbackAsync(_args.context, CanvasPayload.Create(svg));
        }

        /// <summary>
        /// Hides the plus marker (#008080) and shows minus in red only when the level can still go
        /// down.
        /// </summary>
        private Task UpdateAndDrawMinusButton(bool initial = false)
        {
            string svg = _svgRetarderControls.Replace("#ff2323", SvgColors.Gray)
                                             .Replace("#c87137", RetarderAtMin || initial ? SvgColors.Gray : SvgColors.Red)
                                             .Replace("#008080", "transparent");

            return Manager.SetSvgImageAsync(_args.context, svg);
        }

        /// <summary>
        /// Without MS2 Pro activation, a notice image is shown instead of the status. Otherwise
        /// this combines the big status template with the same level bar used on the key.
        /// </summary>
        private Task UpdateAndDrawMs2Status(bool initial = false)
        {
            if (!_ms2ProActivated)
            {
                return SetMs2ProTouchscreenImage();
            }

            string svg = _svgRetarderBigStatus.Replace("#ff2323", RetarderOn && !initial ? SvgColors.Orange : SvgColors.Gray)
                                              .Replace("#ff1ec1", RetarderAtMin || initial ? SvgColors.Gray : SvgColors.Red)
                                              .Replace("#ffcb1f", RetarderAtMax || initial ? SvgColors.Gray : SvgColors.Green);

            svg = RetarderAvailable && !initial ? svg.Replace("<defs></defs>", GenerateRetarderPatternDefs()).Replace("#d4ff2a", "transparent")
                                                : svg.Replace("#d4ff2a", SvgColors.Gray);

            return Manager.SetDialFeedbackAsync(_args.context, CanvasPayload.Create(svg.ToSvgBase64()));
        }

        /// <summary>
        /// Mirror of the minus button: minus is hidden, and plus is green unless the level is
        /// already at maximum.
        /// </summary>
        private Task UpdateAndDrawPlusButton(bool initial = false)
        {
            string svg = _svgRetarderControls.Replace("#ff2323", SvgColors.Gray)
                                             .Replace("#c87137", "transparent")
                                             .Replace("#008080", RetarderAtMax || initial ? SvgColors.Gray : SvgColors.Green);

            return Manager.SetSvgImageAsync(_args.context, svg);
        }

        /// <summary>
        /// Also requires MS2 Pro activation. It sends an indicator payload, a progress value drawn
        /// alongside the icon, instead of a full canvas.
        /// </summary>
        private Task UpdateAndDrawSdStatus(bool initial = false)
        {
            if (!_ms2ProActivated)
            {
                return SetMs2ProTouchscreenImage();
            }

            string svg = _svgRetarderIcon.Replace("#ff2323", RetarderOn && !initial ? SvgColors.Orange : SvgColors.Gray);
            // Indicator value runs 0..1 as level over step count, e.g. level 2 of 5 gives 0.4; with
            // no state or no retarder steps it is 0.
            double value = initial || !RetarderAvailable ? 0 : ((double)(_lastState?.RetarderLevel ?? 0) / (_lastState?.RetarderStepCount ?? 1));

            IndicatorPayload payload = IndicatorPayload.Create(svg.ToSvgBase64(), value);
            return Manager.SetDialFeedbackAsync(_args.context, payload);
        }

        /// <summary>
        /// Returns without drawing until the action has received its context arguments. The
        /// touch-strip task is started but not awaited; only the key's task is returned.
        /// </summary>
        public override Task DrawIcon()
        {
            if (_args is null)
                return Task.CompletedTask;

            if (_lastState is null)
                return SetInitialImage();

            switch (SettingsModel.ScreenMode)
            {
                case "ms2": UpdateAndDrawMs2Status(); break;
                case "sd": UpdateAndDrawSdStatus(); break;
                default: UpdateAndDrawDefaultStatus(); break;
            }

            switch (SettingsModel.KeyMode)
            {
                case "plus": return UpdateAndDrawPlusButton();
                case "minus": return UpdateAndDrawMinusButton();
                // With activation, "display" breaks out to the default status button; without it,
                // the activation image is shown instead.
                case "display":
                    if (_ms2ProActivated)
                        break;

                    return SetMs2ProImage();
            }

            return UpdateAndDrawDefaultButton();
        }

        /// <summary>
        /// Same dispatch as DrawIcon with initial set, except that "display" and unknown key modes
        /// show the blank template.
        /// </summary>
        public override Task SetInitialImage()
        {
            switch (SettingsModel.ScreenMode)
            {
                case "ms2": UpdateAndDrawMs2Status(true); break;
                case "sd": UpdateAndDrawSdStatus(true); break;
                default: UpdateAndDrawDefaultStatus(true); break;
            }

            return SettingsModel.KeyMode switch
            {
                "plus" => UpdateAndDrawPlusButton(true),
                "minus" => UpdateAndDrawMinusButton(true),
                "display" => _ms2ProActivated ? Manager.SetSvgImageAsync(_args.context, _svgRetarderDefault) : SetMs2ProImage(),
                _ => Manager.SetSvgImageAsync(_args.context, _svgRetarderDefault),
            };
        }
    }
}
