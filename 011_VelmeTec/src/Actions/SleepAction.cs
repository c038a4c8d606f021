/*
 * Shows the time left until the driver must rest, filling an SVG template with a percentage and a
 * formatted time from sleep telemetry. The percentage is taken against a fixed rest interval per
 * game. Colour swaps in the SVG mark the last 10 percent and the overdue state.
 */
using ModsStudio2Library.StreamDeck;
using ModsStudio2Library.Utils.Extensions;
using MimeDex;
using VelmeTec.Style;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.IO;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = StreamDeckUuids.ASleep)]
    public class SleepAction : KeypressBaseAction
    {
        private const string c_svgSleepBase = "Images/Actions/SVG/SleepBase.svg";
        private const string c_svgSleep = "Images/Actions/SVG/Sleep.svg";
        private readonly string _svgSleepBase;
        private readonly string _svgSleep;
        private SleepEventArgs _lastState;

        public SleepAction()
        {
            _svgSleep = File.ReadAllText(c_svgSleep);
            _svgSleepBase = File.ReadAllText(c_svgSleepBase);
            ScsSdkTelemetry.Instance.SleepStateChanged += Instance_SleepStateChanged;
        }

        private bool Overdue => _lastState.MinutesLeft <= 0;
        /// <summary>
        /// For example, 66 minutes left in Ets2 gives 66 / 660 * 100 = 10, which already meets
        /// ShowWarning.
        /// </summary>
        private double RestIntervalPercentageLeft => ((double)_lastState.MinutesLeft / RestInterval) * 100;
        /// <summary>
        /// 11 hours for Ets2 and 14 for any other game, counted in minutes: 660 or 840.
        /// </summary>
        private int RestInterval => (ScsSdkTelemetry.Instance.Variables.Game == ScsGame.Ets2 ? 11 : 14) * 60;
        private bool ShowWarning => RestIntervalPercentageLeft <= 10;
        private string TimeLeft => Overdue ? "ASAP" : _lastState.MinutesLeft.ToFormatedTime();

        private void Instance_SleepStateChanged(object sender, SleepEventArgs eventArguments)
        {
            _lastState = eventArguments;
            DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            // Replaces the template's sample texts "25%" and "99 min". N0 rounds the percentage to
            // a whole number. When no minutes are left, the percentage is 0 or negative and the
            // time reads ASAP.
            var svgSleep = _svgSleep.Replace("25%", $"{RestIntervalPercentageLeft:N0}%").Replace("99 min", TimeLeft);
            if (ShowWarning) svgSleep = svgSleep.Replace(SvgColors.Blue, SvgColors.Red);
            // Overdue always implies ShowWarning, so an overdue key has both its blue and its
            // yellow turned red.
            if (Overdue) svgSleep = svgSleep.Replace(SvgColors.Yellow, SvgColors.Red);

            return Manager.SetSvgImageAsync(_args.context, svgSleep);
        }

        public override Task SetInitialImage() => Manager.SetSvgImageAsync(_args.context, _svgSleepBase);
    }
}
