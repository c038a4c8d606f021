/*
 * Draws a 72x72 retarder key from telemetry in one of three modes chosen by SettingsModel.KeyMode:
 * a plus key, a minus key, or a display with one bar per retarder step. Colours come from fixed
 * pixels of the base image, and magenta pixels in the plus and minus bitmaps are recoloured to
 * show whether the level can still move that way. Each telemetry event stores the state and
 * redraws the whole bitmap, which is sent as a PNG. Without _ms2ProActivated, display mode shows
 * the SetMs2ProImage image instead.
 */
using ModsStudio2Library.StreamDeck;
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
    [Obsolete("Replaced by the Dial RetarderAction.")]
    public class RetarderAction : KeypressBaseAction<PlusMinusModel>
    {
        private const string c_retarderMinusBase = "Images/Actions/RetarderMinusBase.png";
        private const string c_retarderMinus = "Images/Actions/RetarderMinus.png";
        private const string c_retarderOff = "Images/Actions/RetarderBase.png";
        private const string c_retarderOn = "Images/Actions/RetarderOn.png";
        private const string c_retarderPlusBase = "Images/Actions/RetarderPlusBase.png";
        private const string c_retarderPlus = "Images/Actions/RetarderPlus.png";
        private readonly Pen _basePen;
        private readonly Bitmap _bitmapMinus;
        private readonly Bitmap _bitmapOff;
        private readonly Bitmap _bitmapOn;
        private readonly Bitmap _bitmapPlus;
        private readonly SolidBrush _brushOff;
        private readonly SolidBrush _brushOn;
        private readonly Color _colorBase;
        private readonly Color _colorGreen;
        private readonly Color _colorOff;
        private readonly Color _colorOn;
        private readonly Color _colorRed;
        private readonly Font _font = new Font(FontFamily.GenericSansSerif, 9.5F, FontStyle.Bold);
        private readonly StringFormat _format;
        /// <summary>
        /// Whole key canvas. Each draw copies the top-left 72x72 pixels of the source bitmap onto
        /// it one to one.
        /// </summary>
        private Rectangle _defaultRect = new Rectangle(0, 0, 72, 72);
        /// <summary>
        /// Strip for the step bars: left 7, top 55, 58 pixels wide and 10 high.
        /// </summary>
        private Rectangle _indicatorSpaceRect = Rectangle.FromLTRB(7, 55, 65, 65);
        private RetarderEventArgs _lastState;

        public RetarderAction()
        {
            _bitmapOff = (Bitmap)Image.FromFile(c_retarderOff);
            _bitmapOn = (Bitmap)Image.FromFile(c_retarderOn);
            _bitmapPlus = (Bitmap)Image.FromFile(c_retarderPlus);
            _bitmapMinus = (Bitmap)Image.FromFile(c_retarderMinus);

            // The base image carries the palette in its corner pixels: (0,0) on, (1,0) green,
            // (0,1) off, (1,1) red and (2,0) the outline colour. Editing those pixels changes the
            // drawn colours.
            _colorOn = _bitmapOff.GetPixel(0, 0);
            _colorGreen = _bitmapOff.GetPixel(1, 0);
            _colorOff = _bitmapOff.GetPixel(0, 1);
            _colorRed = _bitmapOff.GetPixel(1, 1);
            _colorBase = _bitmapOff.GetPixel(2, 0);

            _basePen = new Pen(_colorBase, 3);
            _brushOn = new SolidBrush(_colorOn);
            _brushOff = new SolidBrush(_colorOff);
            _format = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center,
            };

            ScsSdkTelemetry.Instance.RetarderStateChanged += Instance_RetarderStateChanged;
        }

        /// <summary>
        /// Display is the only mode locked when not activated.
        /// </summary>
        private bool IsLockedAction => !_ms2ProActivated && SettingsModel.KeyMode == "display";
        /// <summary>
        /// These need a non-null _lastState; DrawIcon returns before reaching them while it is
        /// null.
        /// </summary>
        private bool RetarderAtMax => _lastState.RetarderLevel == _lastState.RetarderStepCount;
        private bool RetarderAtMin => _lastState.RetarderLevel == 0;
        private bool RetarderOn => _lastState.RetarderLevel > 0;

        private void Instance_RetarderStateChanged(object sender, RetarderEventArgs eventArguments)
        {
            _lastState = eventArguments;
            DrawIcon();
        }

        private void UpdateAndDrawMinusKey(Graphics g)
        {
            // Magenta pixels turn red while the level can still go down, and take the off colour
            // once the level is 0.
            ColorMap colorMap = new ColorMap
            {
                OldColor = Color.Magenta,
                NewColor = RetarderAtMin ? _colorOff : _colorRed
            };
            ImageAttributes attr = new ImageAttributes();
            attr.SetRemapTable(new ColorMap[] { colorMap });
            g.DrawImage(_bitmapMinus, _defaultRect, _defaultRect.X, _defaultRect.Y, _defaultRect.Width, _defaultRect.Height, GraphicsUnit.Pixel, attr);
        }

        private void UpdateAndDrawPlusKey(Graphics g)
        {
            // Magenta pixels stay green until the level equals the step count, then take the off
            // colour.
            ColorMap colorMap = new ColorMap
            {
                OldColor = Color.Magenta,
                NewColor = RetarderAtMax ? _colorOff : _colorGreen
            };
            ImageAttributes attr = new ImageAttributes();
            attr.SetRemapTable(new ColorMap[] { colorMap });
            g.DrawImage(_bitmapPlus, _defaultRect, _defaultRect.X, _defaultRect.Y, _defaultRect.Width, _defaultRect.Height, GraphicsUnit.Pixel, attr);
        }

        private void UpdateAndDrawRetarderKey(Graphics g)
        {
            g.DrawImage(RetarderOn ? _bitmapOn : _bitmapOff, _defaultRect, _defaultRect.X, _defaultRect.Y, _defaultRect.Width, _defaultRect.Height, GraphicsUnit.Pixel);
            // A step count of 0 draws "N/A" centred in the strip instead of bars, which also keeps
            // the width division below from dividing by zero.
            if (_lastState.RetarderStepCount > 0)
            {
                // The width is floored, so the bars may not fill the strip. With 3 steps, 58/3
                // gives 19, so the bars start at x 7, 26 and 45 and end at 64, one pixel short of
                // the strip's right edge.
                int stepWidth = (int)Math.Floor((double)_indicatorSpaceRect.Width / _lastState.RetarderStepCount);
                for (var i = 1; i <= _lastState.RetarderStepCount; i++)
                {
                    var stepX = _indicatorSpaceRect.X + ((i - 1) * stepWidth);
                    var indicatorStep = new Rectangle(stepX, _indicatorSpaceRect.Y, stepWidth, _indicatorSpaceRect.Height);
                    g.DrawRectangle(_basePen, indicatorStep);
                    // Bars 1 to RetarderLevel are filled with the on colour and the rest with the
                    // off colour; at level 2 of 3, the first two are on. The fill comes after the
                    // outline, so it paints over the part of the border inside the rectangle.
                    g.FillRectangle(i <= _lastState.RetarderLevel ? _brushOn : _brushOff, indicatorStep);
                }
            }
            else
            {
                g.DrawString("N/A", _font, _brushOff, _indicatorSpaceRect, _format);
            }
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();
            if (IsLockedAction) return SetMs2ProImage();

            // A new transparent canvas is made for each draw, so nothing from the previous image
            // remains.
            using (Bitmap bitmap = new Bitmap(_defaultRect.Width, _defaultRect.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Plus and minus draw only their recoloured bitmap. Every other mode,
                    // including display once activated, draws the retarder image with its level
                    // bars.
                    switch (SettingsModel.KeyMode)
                    {
                        case "plus":
                            UpdateAndDrawPlusKey(g);
                            break;

                        case "minus":
                            UpdateAndDrawMinusKey(g);
                            break;

                        default:
                            UpdateAndDrawRetarderKey(g);
                            break;
                    }
                }
                return Manager.SetPngImageAsync(_args.context, bitmap);
            }
        }

        public override Task SetInitialImage()
        {
            // Before any telemetry, plus and minus show their base images. Display shows the off
            // image only when activated and c_ProFeatureImage otherwise, and any other mode shows
            // the off image.
            var img = SettingsModel.KeyMode switch
            {
                "plus" => c_retarderPlusBase,
                "minus" => c_retarderMinusBase,
                "display" => (_ms2ProActivated) ? c_retarderOff : c_ProFeatureImage,
                _ => c_retarderOff,
            };
            return Manager.SetImageAsync(_args.context, img);
        }
    }
}
