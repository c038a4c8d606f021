/*
 * Draws a differential-lock key from one SVG template and turns its "#d8d8d8" parts yellow while
 * the lock is on. When the speed is above 35 km/h, the lock is on, the pro flag is set and
 * SpeedingWarning is enabled, the "#1d1e1f" fill is animated toward red. Differential events store
 * the state and redraw. Speed events start or stop a ColorTransitionAnimator, whose ColorChanged
 * callback stores the current colour and redraws.
 */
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
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.diff")]
    public class DiffAction : KeypressBaseAction<DiffModel>
    {
        private const string c_colorYellow = "#FFC90E";
        private const int c_speedWarning = 35;
        private const string c_svgDiffLock = "Images/Actions/SVG/DiffLock.svg";

        private readonly Color _backgroundColor = Color.FromArgb(29, 30, 31);
        private readonly string _svgDiffLock;
        private ColorTransitionAnimator? _colorTransitionAnimator;

        /// <summary>
        /// Starts at the same value as _backgroundColor (29, 30, 31), so the template looks
        /// unchanged until the animator reports a colour.
        /// </summary>
        private string _currentAnimationFill = "#1d1e1f";
        private bool _isSpeading;
        private DifferentialEventArgs? _lastState;

        public DiffAction()
        {
            ScsSdkTelemetry.Instance.DifferentialStateChanged += new DifferentialEvent(Instance_DifferentialStateChanged);
            ScsSdkTelemetry.Instance.SpeedStateChanged += new SpeedEvent(Instance_SpeedStateChanged);

            _svgDiffLock = File.ReadAllText(c_svgDiffLock);
        }

        private void _colorTransitionAnimator_ColorChanged(object? sender, Color e)
        {
            _currentAnimationFill = ColorTranslator.ToHtml(e);
            DrawIcon();
        }

        private void Instance_DifferentialStateChanged(object? sender, DifferentialEventArgs args)
        {
            _lastState = args;
            DrawIcon();
        }

        private void Instance_SpeedStateChanged(object? sender, SpeedEventArgs eventArguments)
        {
            // An animator is created only when the speed first crosses above 35, so later fast
            // readings do not restart it. At 35 or below the flag clears, the animator stops and
            // the icon is redrawn without the animated fill.
            if (!_isSpeading && eventArguments.SpeedKmh > c_speedWarning)
            {
                _isSpeading = true;
                _colorTransitionAnimator = new ColorTransitionAnimator(_backgroundColor, Color.Red, 1500, true, 45);
                _colorTransitionAnimator.ColorChanged += _colorTransitionAnimator_ColorChanged;
                _colorTransitionAnimator.Start();
            }
            else if (eventArguments.SpeedKmh <= c_speedWarning)
            {
                _isSpeading = false;
                _colorTransitionAnimator?.Stop();
                DrawIcon();
            }
        }

        private string UpdateFill(string input)
        {
            // All four conditions must hold; if any fails, the template comes back with its fill
            // untouched.
            if (!((_lastState!.DifferentialLockOn && _ms2ProActivated) && (SettingsModel.SpeedingWarning && _isSpeading))) return input;
            return input.Replace("#1d1e1f", _currentAnimationFill);
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            // The lock state picks the colour, and UpdateFill then adds the speeding fill on top.
            var nextImage = _lastState.DifferentialLockOn ? _svgDiffLock.Replace("#d8d8d8", c_colorYellow) : _svgDiffLock;
            return Manager.SetSvgImageAsync(_args.context, UpdateFill(nextImage));
        }

        public override Task SetInitialImage()
        {
            return Manager.SetSvgImageAsync(_args!.context, _svgDiffLock);
        }
    }
}
