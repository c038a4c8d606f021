/*
 * Shows the current road speed limit on a key as a European or US sign, depending on the game,
 * with the number written into an SVG template. When activated and with SpeedingWarning on, a
 * speed event above the limit starts a colour animator. Each animator tick redraws the sign with a
 * changing background, and dropping back to the limit stops the animator. Pressing the key toggles
 * PreferImperial between auto and imperial, which sets whether the European sign shows km/h or
 * mph, and saves the settings.
 */
using ModsStudio2Library.StreamDeck;
using MimeDex;
using VelmeTec.Models;
using VelmeTec.Utils;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = StreamDeckUuids.ASpeedLimit)]
    public class SpeedLimitAction : KeyPressCycleAction<SpeedLimitModel>
    {
        private const string c_svgLimitBlank = "Images/Actions/SVG/LimitBlank.svg";
        private const string c_svgLimitEuro = "Images/Actions/SVG/LimitEuro.svg";
        private const string c_svgLimitUs = "Images/Actions/SVG/LimitUs.svg";
        private readonly string _svgLimitBlank;
        private readonly string _svgLimitEuro;
        private readonly string _svgLimitUs;
        /// <summary>
        /// Equals the #1d1e1f fill in the templates. The animator starts from this colour, and
        /// UpdateFill replaces that fill.
        /// </summary>
        private readonly Color _backgroundColor = Color.FromArgb(29, 30, 31);
        private ColorTransitionAnimator _colorTransitionAnimator;
        private string _currentAnimationFill = "#1d1e1f";
        private bool _isSpeading;
        private SpeedLimitEventArgs _lastState;

        public SpeedLimitAction()
        {
            // Starts with a non-null state so the speed handler can read the limit before any
            // limit event arrives.
            _lastState = new SpeedLimitEventArgs();
            _svgLimitBlank = File.ReadAllText(c_svgLimitBlank);
            _svgLimitEuro = File.ReadAllText(c_svgLimitEuro);
            _svgLimitUs = File.ReadAllText(c_svgLimitUs);

            ScsSdkTelemetry.Instance.SpeedLimitStateChanged += Instance_SpeedLimitStateChanged;
            ScsSdkTelemetry.Instance.SpeedStateChanged += Instance_SpeedStateChanged;
        }

        private void _colorTransitionAnimator_ColorChanged(object sender, Color e)
        {
            // Stores the colour as an HTML string, which UpdateFill writes into the SVG during
            // this redraw.
            _currentAnimationFill = ColorTranslator.ToHtml(e);
            DrawIcon();
        }

        private void Instance_SpeedLimitStateChanged(object sender, SpeedLimitEventArgs eventArguments)
        {
            _lastState = eventArguments;
            DrawIcon();
        }

        private void Instance_SpeedStateChanged(object sender, SpeedEventArgs eventArguments)
        {
            if (!_ms2ProActivated || !SettingsModel.SpeedingWarning) return;

            // Only the step into speeding creates and starts an animator, and further events above
            // the limit change nothing while _isSpeading is true. Speed is always compared in km/h
            // against SpeedLimitKmh, whatever PreferImperial says.
            if (!_isSpeading && eventArguments.SpeedKmh > _lastState.SpeedLimitKmh)
            {
                _isSpeading = true;
                _colorTransitionAnimator = new ColorTransitionAnimator(_backgroundColor, Color.Red, 1500, true, 45);
                _colorTransitionAnimator.ColorChanged += _colorTransitionAnimator_ColorChanged;
                _colorTransitionAnimator.Start();
            }
            else if (eventArguments.SpeedKmh <= _lastState.SpeedLimitKmh)
            {
                // Every event at or below the limit clears the flag and redraws, even when not
                // speeding, so the fill returns to the template colour.
                _isSpeading = false;
                _colorTransitionAnimator?.Stop();
                DrawIcon();
            }
        }

        private Task UpdateAndDrawEuroSpeedLimit()
        {
            // A limit of 0 or less shows the blank sign.
            if (_lastState.SpeedLimitKmh > 0)
            {
                // Only "auto" uses km/h. Any other value, such as "imperial", puts the mph figure
                // on the European sign.
                var unit = SettingsModel.PreferImperial == "auto" ? _lastState.SpeedLimitKmh : _lastState.SpeedLimitMph;
                // Matching "100</text>" replaces only the template's sample number and leaves any
                // other 100 in the SVG alone.
                var svg = _svgLimitEuro.Replace("100</text>", $"{unit}</text>");
                return Manager.SetSvgImageAsync(_args.context, UpdateFill(svg));
            }
            else
            {
                return SetInitialImage();
            }
        }

        private Task UpdateAndDrawUsSpeedLimit()
        {
            return (_lastState.SpeedLimitMph > 0)
                ? Manager.SetSvgImageAsync(_args.context, UpdateFill(_svgLimitUs.Replace("100</text>", $"{_lastState.SpeedLimitMph}</text>")))
                : SetInitialImage();
        }

        private string UpdateFill(string input)
        {
            // Returns the SVG unchanged unless speeding, the warning setting and activation all
            // hold.
            if (!(_isSpeading && SettingsModel.SpeedingWarning) || !_ms2ProActivated) return input;
            return input.Replace("fill:#1d1e1f", "fill:" + _currentAnimationFill);
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            // Ats gets the US sign in mph and Ets2 the European sign; any other game gets the
            // blank sign.
            return ScsSdkTelemetry.Instance.Variables.Game switch
            {
                ScsGame.Ats => UpdateAndDrawUsSpeedLimit(),
                ScsGame.Ets2 => UpdateAndDrawEuroSpeedLimit(),
                _ => SetInitialImage(),
            };
        }

        public override Task SetInitialImage()
        {
            return Manager.SetSvgImageAsync(_args.context, _svgLimitBlank);
        }

        public override Task SwitchAndUpdateMode(StreamDeckEventPayload args)
        {
            // A key press can arrive before _args is set, so the press payload supplies the
            // context.
            if (_args == null) _args = args;
            // Toggles: "auto" becomes "imperial", and every other value, including an unset one,
            // becomes "auto".
            SettingsModel.PreferImperial = SettingsModel.PreferImperial switch
            {
                "auto" => "imperial",
                _ => "auto",
            };
            DrawIcon();
            return Manager.SetSettingsAsync(args.context, SettingsModel);
        }
    }
}
