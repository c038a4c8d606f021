/*
 * Fades a colour from a start to an end value in a fixed number of timed steps, raising
 * ColorChanged with each interpolated colour on the timer's thread. The timer repeats until the
 * last step, where progress is clamped to 1 and it stops. With infinite set, the ends are swapped
 * and the run restarts, so the colour moves back and forth. Start begins a run from step 0, and
 * Stop halts it at the current step.
 */
using System.Drawing;
using System.Timers;
using Timer = System.Timers.Timer;

namespace VelmeTec.Utils
{
    public class ColorTransitionAnimator
    {
        private readonly bool _infinite;
        private readonly int _steps;
        private readonly Timer _timer;
        private Color _currentColor;
        private int _currentStep;
        private Color _endColor;
        private Color _startColor;

        public event EventHandler<Color> ColorChanged;

        public ColorTransitionAnimator(Color startColor, Color endColor, int durationInMilliseconds, bool infinite = false, int steps = 30)
        {
            _currentStep = 0;
            _steps = steps;
            _startColor = startColor;
            _endColor = endColor;
            _infinite = infinite;
            // The tick uses integer division: 1000 ms over 30 steps gives 33 ms, so a run lasts
            // about 990 ms.
            _timer = new Timer(durationInMilliseconds / steps);
            _timer.Elapsed += Timer_Elapsed;
        }

        private static Color InterpolateColors(Color start, Color end, float progress)
        {
            // Each channel moves linearly and is truncated: R from 0 to 255 at progress 0.5 gives
            // 127. Alpha is not carried over.
            var red = (int)(start.R + (end.R - start.R) * progress);
            var green = (int)(start.G + (end.G - start.G) * progress);
            var blue = (int)(start.B + (end.B - start.B) * progress);

            return Color.FromArgb(red, green, blue);
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _currentStep++;

            if (_currentStep >= _steps)
            {
                // Clamping keeps progress at exactly 1 on the last step, which the infinite check
                // below depends on.
                _currentStep = _steps;
                _timer.Stop();
            }

            _currentColor = InterpolateColors(_startColor, _endColor, (float)_currentStep / _steps);

            // Raise the ColorChanged event and provide the current color.
            ColorChanged?.Invoke(this, _currentColor);

            // If done and infinite, reverse start and end color, then restart
            if (_currentStep == _steps && _infinite)
            {
                var temp = _startColor;
                _startColor = _endColor;
                _endColor = temp;

                // Start resets the step to 0 and restarts the timer stopped above, beginning the
                // reverse leg.
                Start();
            }
        }

        public void Start()
        {
            _currentStep = 0;
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }
    }
}
