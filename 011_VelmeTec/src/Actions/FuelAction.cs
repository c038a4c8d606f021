/*
 * Shows fuel data on a 72×72 key in three modes: level, consumption and range. Each redraw copies
 * a base PNG into a new bitmap with System.Drawing, adds a gauge or centred text, and sends the
 * result as PNG. Fuel events store the latest state and call DrawIcon, which reads the mode from
 * settings and skips work when there is nothing new to show. Consumption mode needs
 * _ms2ProActivated. In cycle mode a key press rotates level, consumption and range and saves the
 * choice.
 */
using MimeDex;
using VelmeTec.Models;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.fuel")]
    public class FuelAction : KeyPressCycleAction<FuelModel>
    {
        private const string c_fuelConsumption = "Images/Actions/FuelConsumption.png";
        private const string c_fuelLevelBase = "Images/Actions/FuelLevelBase.png";
        private const string c_fuelLevel = "Images/Actions/FuelLevel.png";
        private const string c_fuelRange = "Images/Actions/FuelRange.png";

        private readonly Font _font = new(FontFamily.GenericSansSerif, 9.5f, FontStyle.Bold);
        private readonly Color _colorBase;
        private readonly Color _colorRegular;
        private readonly Color _colorWarning;

        private readonly Bitmap _consumptionBitmap;
        private readonly SolidBrush _fillLevelBrush;
        private readonly StringFormat _format;
        private readonly Bitmap _initalBitmap;
        private readonly Bitmap _rangeBitmap;
        /// <summary>
        /// The consumption value last drawn. DrawIcon compares against it to skip redrawing an
        /// unchanged reading.
        /// </summary>
        private double _lastRenderedConsumption;

        private Rectangle _defaultRect = new(0, 0, 72, 72);
        /// <summary>
        /// Text box from (7,37) to (65,65): a 58×28 area in the lower part of the key.
        /// </summary>
        private Rectangle _fontSpaceRect = Rectangle.FromLTRB(7, 37, 65, 65);
        /// <summary>
        /// Gauge box from (49,9) to (62,62): 13 pixels wide and 53 pixels high.
        /// </summary>
        private Rectangle _fuelLevelRect = Rectangle.FromLTRB(49, 9, 62, 62);

        private FuelEventArgs? _lastState;

        public FuelAction()
        {
            // Starts with a default event, so a key can draw from default values before the first
            // fuel event.
            _lastState = new FuelEventArgs();
            _initalBitmap = (Bitmap)Image.FromFile(c_fuelLevel);
            _rangeBitmap = (Bitmap)Image.FromFile(c_fuelRange);
            _consumptionBitmap = (Bitmap)Image.FromFile(c_fuelConsumption);

            // The three colours are read from pixels (0,0), (1,0) and (0,1) of the level image, so
            // they come from that file, not from code.
            _colorBase = _initalBitmap.GetPixel(0, 0);
            _colorWarning = _initalBitmap.GetPixel(1, 0);
            _colorRegular = _initalBitmap.GetPixel(0, 1);

            _fillLevelBrush = new SolidBrush(_colorRegular);
            _format = new StringFormat() { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
            ScsSdkTelemetry.Instance.FuelStateChanged += new FuelEvent(Instance_FuelStateChanged);
        }

        private bool IsLockedAction => !_ms2ProActivated && SettingsModel.DefaultMode == "consumption";

        private void Instance_FuelStateChanged(object? sender, FuelEventArgs fuelEventArguments)
        {
            _lastState = fuelEventArguments;
            DrawIcon();
        }

        private void UpdateAndDrawConsumptionBitmap(Graphics g)
        {
            g.DrawImage(_consumptionBitmap, _defaultRect, _defaultRect.X, _defaultRect.Y, _defaultRect.Width, _defaultRect.Height, GraphicsUnit.Pixel);
            // Dividing 235.215 by litres per 100 km gives miles per gallon. FuelConsumption 0.3 is
            // 30 L/100km, shown as "7.8" over "mpg". For Ets2 with the imperial setting the value
            // is multiplied by 1.609, so 0.3 shows "48.3".
            string consumptionText = ScsSdkTelemetry.Instance.Variables.Game switch
            {
                ScsGame.Ats => (235.215 / (_lastState!.FuelConsumption * 100)).ToString("f1") + System.Environment.NewLine + "mpg",
                ScsGame.Ets2 => SettingsModel.PreferImperial == "imperial"
                    ? (_lastState!.FuelConsumption * 100 * 1.609).ToString("f1") + System.Environment.NewLine + "L/100m"
                    : ((_lastState!.FuelConsumption * 100).ToString("f1")) + System.Environment.NewLine + "L/100km",
                _ => ((_lastState!.FuelConsumption * 100).ToString("f1")) + System.Environment.NewLine + "L/100km",
            };

            g.DrawString(consumptionText, _font, _fillLevelBrush, _fontSpaceRect, _format);
            // Recorded only after drawing, so DrawIcon's skip check compares against the value
            // actually on the key.
            _lastRenderedConsumption = _lastState!.FuelConsumption;
        }

        private void UpdateAndDrawRangeBitmap(Graphics g)
        {
            g.DrawImage(_rangeBitmap, _defaultRect, _defaultRect.X, _defaultRect.Y, _defaultRect.Width, _defaultRect.Height, GraphicsUnit.Pixel);

            // Range is shown in km, except for Ats and for Ets2 with the imperial setting, which
            // both use ReturnDistanceImperial.
            var text = ScsSdkTelemetry.Instance.Variables.Game switch
            {
                ScsGame.Ats => ReturnDistanceImperial(),
                ScsGame.Ets2 => SettingsModel.PreferImperial == "imperial" ? ReturnDistanceImperial() : _lastState!.Range.ToString() + System.Environment.NewLine + "km",
                _ => _lastState!.Range.ToString() + System.Environment.NewLine + "km",
            };

            g.DrawString(text, _font, _fillLevelBrush, _fontSpaceRect, _format);
        }

        private void UpdatetAndDrawFuelLevelBitmap(Graphics g)
        {
            // Magenta pixels of the level image become the warning colour when Warning is set, and
            // the base colour otherwise. Lime pixels always become the base colour.
            var oldMagenta = new ColorMap()
            {
                OldColor = Color.Magenta,
                NewColor = _lastState!.Warning ? _colorWarning : _colorBase
            };
            var oldLime = new ColorMap()
            {
                OldColor = Color.Lime,
                NewColor = _colorBase
            };
            var attributes = new ImageAttributes();
            attributes.SetRemapTable(new ColorMap[] { oldMagenta, oldLime });

            g.DrawImage(_initalBitmap, _defaultRect, _defaultRect.X, _defaultRect.Y, _defaultRect.Width, _defaultRect.Height, GraphicsUnit.Pixel, attributes);

            // Draw fuel level
            int offsetFromTop = ((int)Math.Floor(_fuelLevelRect.Height * (_lastState.FuelPercent / 100d)));
            int topPosition = _fuelLevelRect.Top + (_fuelLevelRect.Height - offsetFromTop);
            g.DrawRectangle(new Pen(_colorRegular), _fuelLevelRect.X, topPosition, _fuelLevelRect.Width, offsetFromTop);
            g.FillRectangle(_fillLevelBrush, _fuelLevelRect.X, topPosition, _fuelLevelRect.Width, offsetFromTop);
        }

        public override Task DrawIcon()
        {
            string mode = SettingsModel.DefaultMode.ToLower();
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();
            if (IsLockedAction) return SetMs2ProImage();
            // In consumption mode, a zero reading, or one equal to the last drawn value, returns
            // without drawing and leaves the current image in place.
            if (mode == "consumption" && (_lastState.FuelConsumption == 0 || _lastRenderedConsumption == _lastState.FuelConsumption)) return Task.CompletedTask;

            using Bitmap bitmap = new(_defaultRect.Width, _defaultRect.Height);
            // The Graphics is disposed before sending, so all drawing is finished. The bitmap is
            // disposed when the method ends.
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                switch (mode)
                {
                    case "level":
                        UpdatetAndDrawFuelLevelBitmap(g);
                        break;

                    case "consumption":
                        UpdateAndDrawConsumptionBitmap(g);
                        break;

                    case "range":
                        UpdateAndDrawRangeBitmap(g);
                        break;
                }
            }

            return Manager.SetPngImageAsync(_args.context, bitmap);
        }

        public override Task SetInitialImage()
        {
            // Consumption mode shows its base image only when _ms2ProActivated is set; otherwise
            // it shows the pro image.
            string svg = SettingsModel.DefaultMode.ToLower() switch
            {
                "level" => c_fuelLevelBase,
                "consumption" => _ms2ProActivated ? c_fuelConsumption : c_ProFeatureImage,
                "range" => c_fuelRange,
                _ => string.Empty,
            };

            return Manager.SetImageAsync(_args!.context, svg);
        }

        public override Task SwitchAndUpdateMode(StreamDeckEventPayload args)
        {
            // This comparison is not lowercased, so any unrecognised value restarts at "level".
            SettingsModel.DefaultMode = SettingsModel.DefaultMode switch
            {
                "level" => "consumption",
                "consumption" => "range",
                _ => "level",
            };

            // Only the base image is shown here; values appear on the next redraw from a fuel
            // event.
            SetInitialImage();

            return Manager.SetSettingsAsync(args.context, SettingsModel);
        }

        /// <summary>
        /// Range in km is divided by 1.609 and floored, so 100 km shows "62" over "miles".
        /// </summary>
        private string ReturnDistanceImperial() => ((int)Math.Floor(_lastState!.Range / 1.609)) + System.Environment.NewLine + "miles";
    }
}
