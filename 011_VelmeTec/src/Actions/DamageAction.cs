/*
 * Shows one of three damage readouts (truck, trailer or cargo) on a key. It loads three SVG
 * templates once and rewrites their literal "99%" and "25%" text with values from the latest
 * damage event. The telemetry handler stores each event and redraws. DrawIcon picks the template
 * from the saved DefaultMode and falls back to SetInitialImage until an event arrives. In cycle
 * mode a key press rotates the mode and saves it. The trailer view needs _ms2ProActivated;
 * otherwise the pro image is shown.
 */
using MimeDex;
using VelmeTec.Models;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.IO;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.damage")]
    public class DamageAction : KeyPressCycleAction<DamageModel>
    {
        private const string c_svgDamageCargo = "Images/Actions/SVG/DamageCargo.svg";
        private const string c_svgDamageTrailer = "Images/Actions/SVG/DamageTrailer.svg";
        private const string c_svgDamageTruck = "Images/Actions/SVG/DamageTruck.svg";

        private readonly string _svgDamageCargo;
        private readonly string _svgDamageTrailer;
        private readonly string _svgDamageTruck;

        private DamageEventArguments? _lastState;

        public DamageAction()
        {
            // Templates are read from paths relative to the working directory, once per instance.
            // File.ReadAllText throws if a file is missing, so construction fails.
            _svgDamageCargo = File.ReadAllText(c_svgDamageCargo);
            _svgDamageTrailer = File.ReadAllText(c_svgDamageTrailer);
            _svgDamageTruck = File.ReadAllText(c_svgDamageTruck);
            ScsSdkTelemetry.Instance.DamageStateChanged += new DamageEvent(Instance_DamageStateChanged);
        }

        private void Instance_DamageStateChanged(object? sender, DamageEventArguments eventArgs)
        {
            _lastState = eventArgs;
            DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            // The mode is lowercased here, so "Truck" and "truck" draw the same. An unrecognised
            // mode falls back to the reset image.
            return SettingsModel.DefaultMode.ToLower() switch
            {
                "truck" => Manager.SetSvgImageAsync(_args.context, TransformTruckSvg()),
                "trailer" => _ms2ProActivated
                    ? Manager.SetSvgImageAsync(_args.context, TransformTrailerSvg()) : SetMs2ProImage(),
                "cargo" => Manager.SetSvgImageAsync(_args.context, TransformCargoSvg()),
                _ => SetInitialImage(),
            };
        }

        public override Task SetInitialImage()
        {
            return SettingsModel.DefaultMode.ToLower() switch
            {
                "truck" => Manager.SetSvgImageAsync(_args!.context, ResetDamagePercent(_svgDamageTruck)),
                "trailer" => _ms2ProActivated
                    ? Manager.SetSvgImageAsync(_args!.context, ResetDamagePercent(_svgDamageTrailer)) : SetMs2ProImage(),
                "cargo" => Manager.SetSvgImageAsync(_args!.context, ResetDamagePercent(_svgDamageCargo)),
                _ => Manager.SetSvgImageAsync(_args!.context, ResetDamagePercent(_svgDamageTruck)),
            };
        }

        public override Task SwitchAndUpdateMode(StreamDeckEventPayload args)
        {
            // Keeps the first payload seen, so DrawIcon has a context even if this press comes
            // before any appear event.
            if (_args == null) _args = args;

            // This comparison is not lowercased: truck goes to trailer, trailer to cargo, and any
            // other value, including a differently cased one, restarts at "truck".
            SettingsModel.DefaultMode = SettingsModel.DefaultMode switch
            {
                "truck" => "trailer",
                "trailer" => "cargo",
                _ => "truck",
            };

            DrawIcon();

            return Manager.SetSettingsAsync(args.context, SettingsModel);
        }

        /// <summary>
        /// Example: TruckDamage 30 turns every "99%" into "30%" and every "25%" into "70%".
        /// </summary>
        private string TransformTruckSvg() => _svgDamageTruck
            .Replace("99%", $"{_lastState!.TruckDamage}%")
            .Replace("25%", $"{100 - _lastState.TruckDamage}%");

        private string TransformTrailerSvg() => _svgDamageTrailer
            .Replace("99%", $"{_lastState!.TrailerDamage}%")
            .Replace("25%", $"{100 - _lastState.TrailerDamage}%");

        private string TransformCargoSvg() => _svgDamageCargo
            .Replace("99%", $"{_lastState!.CargoDamage}%")
            .Replace("25%", $"{100 - _lastState.CargoDamage}%");

        /// <summary>
        /// Used for idle images: the two placeholders become 0% damage and 100% remaining.
        /// </summary>
        internal static string ResetDamagePercent(string input) => input.Replace("99%", "0%").Replace("25%", "100%");
    }
}
