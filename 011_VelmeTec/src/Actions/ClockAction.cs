/*
 * Shows either the real local time or the in-game time on a key, as a digital or analog SVG whose
 * placeholders are filled on each draw. Irl redraws come from one static timer that fires at each
 * whole minute and rearms itself. Game-mode redraws come from clock telemetry events, whose latest
 * value is kept. SwitchAndUpdateMode flips between the two modes and saves the setting. Irl time
 * is drawn in blue and game time in yellow.
 */
using MimeDex;
using VelmeTec.Models;
using VelmeTec.Style;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.Globalization;
using System.Timers;
using Timer = System.Timers.Timer;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.clock")]
    public class ClockAction : KeyPressCycleAction<ClockModel>
    {
        private const string c_clockAnalog = "Images/Actions/SVG/ClockAnalog.svg";
        private const string c_clockBase = "Images/Actions/SVG/ClockDigital.svg"; // used for both
        /// <summary>
        /// The timer is static and shared. Each instance adds its handler to the same timer.
        /// </summary>
        private static Timer? s_timer;
        private readonly string _clockSvgAnalog;
        private readonly string _clockSvgDigital;
        private ClockEventArgs? _lastState;

        public ClockAction()
        {
            _clockSvgDigital = File.ReadAllText(c_clockBase);
            // Both SVG templates are read from disk once per instance; only their placeholders are
            // replaced on each draw.
            _clockSvgAnalog = File.ReadAllText(c_clockAnalog);

            // AutoReset is off, so each elapse fires once and Timer_Elapsed must rearm it for the
            // next minute boundary.
            s_timer ??= new Timer { AutoReset = false };
            s_timer.Elapsed += Timer_Elapsed;
            ScsSdkTelemetry.Instance.ClockStateChanged += Instance_ClockStateChanged;

            // Every new instance resets the shared interval and restarts the one timer, which
            // realigns it to the next whole minute.
            NextMinuteTick();
        }

        /// <summary>
        /// Analog style needs the Ms2Pro activation, otherwise the locked image replaces it;
        /// digital is never locked.
        /// </summary>
        private bool IsLockedAction => !_ms2ProActivated && SettingsModel.ClockType == "analog";

        private static double GetInterval()
        {
            var now = DateTime.Now;
            // Milliseconds until the next whole minute: at 10:15:42.300 this gives (60 - 42) *
            // 1000 - 300 = 17700.
            return ((60 - now.Second) * 1000) - now.Millisecond;
        }

        private void Instance_ClockStateChanged(object? sender, ClockEventArgs clockEventArguments)
        {
            _lastState = clockEventArguments;
            // Game-time events only redraw in game mode; in irl mode the minute timer drives
            // redraws instead.
            if (SettingsModel.DefaultMode.ToLower() == "game") DrawIcon("game");
        }

        private static void NextMinuteTick()
        {
            s_timer.Interval = GetInterval();
            s_timer.Start();
        }

        private void Timer_Elapsed(object? sender, ElapsedEventArgs? e)
        {
            // Redraws only in irl mode, but always rearms, so the tick keeps running while game
            // mode is shown.
            if (SettingsModel.DefaultMode.ToLower() == "irl") DrawIcon("irl");
            NextMinuteTick();
        }

        public override Task DrawIcon()
        {
            // With no settings loaded the clock falls back to irl time.
            var iconMode = SettingsModel?.DefaultMode ?? "irl";
            return DrawIcon(iconMode);
        }

        public Task DrawIcon(string iconMode)
        {
            var isIrl = iconMode == "irl";

            if (_args is null) return Task.CompletedTask;
            if (IsLockedAction) return SetMs2ProImage();
            // Game mode with no telemetry yet has no time to show, so nothing is drawn; irl mode
            // can always use the local clock.
            if (_lastState is null && !isIrl) return Task.CompletedTask;

            var gameTime = isIrl
                ? DateTime.Now
                : _lastState.GameTime.Date;

            if (SettingsModel.ClockType == "analog")
            {
                // Calculate rotation angles for the clock hands
                var rotMinute = gameTime.Minute * 6; // Each minute represents 6 degrees of rotation
                // At 3:40 the minute hand is 40 * 6 = 240 and the hour hand 3 * 30 + 40 / 2 = 110;
                // integer division means 3:41 also gives 110.
                var rotHour = (gameTime.Hour % 12 * 30) + (gameTime.Minute / 2); // Each hour represents 30 degrees of rotation, and adjust the angle slightly to account for the movement of the hour hand based on the minutes

                var image = _clockSvgAnalog
                    .Replace("{{rotateMinute}}", rotMinute.ToString())
                    .Replace("{{rotateHour}}", rotHour.ToString())
                    .Replace("{{color}}", isIrl ? SvgColors.Blue : SvgColors.Yellow);

                return Manager.SetSvgImageAsync(_args.context, image);
            }
            else
            {
                var image = _clockSvgDigital
                    .Replace("88:88", gameTime.ToString("t", DateTimeFormatInfo.InvariantInfo))
                    .Replace("{{color}}", isIrl ? SvgColors.Blue : SvgColors.Yellow);

                return Manager.SetSvgImageAsync(_args.context, image);
            }
        }

        public override Task SetInitialImage()
        {
            Log.Write("Clock: Set Initial Image");
            return DrawIcon();
        }

        public override Task SwitchAndUpdateMode(StreamDeckEventPayload args)
        {
            // During testing, we found that a double tap would remove the _args
            // guaranteeing the need for this from setup.
            if (_args is null) _args = args;
            // Game becomes irl; any other value, irl or unexpected, becomes game.
            SettingsModel.DefaultMode = SettingsModel.DefaultMode switch
            {
                "game" => "irl",
                _ => "game"
            };

            DrawIcon();
            // The redraw above is not awaited; saving the settings keeps the new mode for later
            // loads.
            return Manager.SetSettingsAsync(args.context, SettingsModel);
        }
    }
}
