/*
 * Draws a trip key that shows either the remaining distance or the estimated remaining time over a
 * background PNG. Trip telemetry events replace the stored state and redraw. The key's mode
 * setting, toggled by SwitchAndUpdateMode, selects which picture and text are drawn. Text is
 * rendered in the colour of the distance picture's top-left pixel, centred in the lower part of
 * the 72×72 key.
 */
using ModsStudio2Library.Utils.Extensions;
using MimeDex;
using VelmeTec.Models;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
	[ActionUuid(Uuid = "studio.mods.streamdeck.ms2.trip")]
	public class TripAction : KeyPressCycleAction<TripModel>
	{
		private const string c_tripDistance = "Images/Actions/TripDistance.png";
		private const string c_tripTime = "Images/Actions/TripTime.png";

		// Bitmaps
		private readonly Color _colorRegular;
		private readonly Bitmap _distanceBitmap;

		// Graphics
		private readonly Font _font = new Font(FontFamily.GenericSansSerif, 9.5f, FontStyle.Bold);
		private readonly SolidBrush _fillLevelBrush;
		private readonly StringFormat _format;
		private readonly Bitmap _timeBitmap;

		private Rectangle _defaultRect = new Rectangle(0, 0, 72, 72);
		/// <summary>
		/// Text area spans the lower part of the key, from (7,37) to (65,65), beneath the artwork.
		/// </summary>
		private Rectangle _fontSpaceRect = Rectangle.FromLTRB(7, 37, 65, 65);

		private TripEventArgs _lastState;

		public TripAction()
		{
			// Starting from an empty snapshot lets DrawIcon render immediately instead of waiting
			// for the first event.
			_lastState = new TripEventArgs();
			_timeBitmap = (Bitmap)Image.FromFile(c_tripTime);
			_distanceBitmap = (Bitmap)Image.FromFile(c_tripDistance);

			_colorRegular = _distanceBitmap.GetPixel(0, 0);
			_fillLevelBrush = new SolidBrush(_colorRegular);

			_format = new StringFormat
			{
				LineAlignment = StringAlignment.Center,
				Alignment = StringAlignment.Center
			};

			ScsSdkTelemetry.Instance.TripStateChanged += Instance_TripStateChanged;
		}

		#region events

		private void Instance_TripStateChanged(object sender, TripEventArgs eventArguments)
		{
			_lastState = eventArguments;
			DrawIcon();
		}

		#endregion events

		#region drawing

		private void UpdateAndDrawTimeBitmap(Graphics g)
		{
			g.DrawImage(_timeBitmap, _defaultRect, _defaultRect.X, _defaultRect.Y, _defaultRect.Width, _defaultRect.Height, GraphicsUnit.Pixel);
			var eta = ("ETA:" + Environment.NewLine + _lastState.RemainingTime.ToFormatedTime(addSpace: false));
			g.DrawString(eta, _font, _fillLevelBrush, _fontSpaceRect, _format);
		}

		private void UpdatetAndDrawDistanceBitmap(Graphics g)
		{
			g.DrawImage(_distanceBitmap, _defaultRect, _defaultRect.X, _defaultRect.Y, _defaultRect.Width, _defaultRect.Height, GraphicsUnit.Pixel);
			string remainingKm;
			// Kilometres are shown only for ETS2 with the "auto" preference; every other case
			// converts to miles.
			if (ScsSdkTelemetry.Instance.Variables.Game == ScsGame.Ets2 && SettingsModel.PreferImperial == "auto")
			{
				remainingKm = _lastState.RemainingDistance + Environment.NewLine + "km";
			}
			else
			{
				// The distance is treated as kilometres and floored to whole miles, so 100 gives
				// 62 "miles" and 2 gives 1 "mile"; any count other than exactly 1, including 0,
				// gets the plural s.
				var miles = (int)Math.Floor((float)_lastState.RemainingDistance / 1.609);
				remainingKm = miles + Environment.NewLine + " mile";
				if (miles != 1) remainingKm += 's';
			}
			g.DrawString(remainingKm, _font, _fillLevelBrush, _fontSpaceRect, _format);
		}

		public override Task DrawIcon()
		{
			if (_args == null) return Task.CompletedTask;
			if (_lastState == null) return SetInitialImage();

			using var bitmap = new Bitmap(_defaultRect.Width, _defaultRect.Height);
			using (var g = Graphics.FromImage(bitmap))
			{
				// Mode is lowercased here, and a value other than distance or time leaves the new
				// bitmap undrawn.
				switch (SettingsModel.DefaultMode.ToLower())
				{
					case "distance":
						UpdatetAndDrawDistanceBitmap(g);
						break;

					case "time":
						UpdateAndDrawTimeBitmap(g);
						break;
				}
			}

			return Manager.SetPngImageAsync(_args.context, bitmap);
		}

		#endregion drawing

		/// <summary>
		/// Shows the plain background PNG for the current mode; an unrecognised mode yields an
		/// empty path.
		/// </summary>
		public override Task SetInitialImage()
		{
			string sImageResource;
			switch (SettingsModel.DefaultMode.ToLower())
			{
				case "distance":
					sImageResource = c_tripDistance;
					break;

				case "time":
					sImageResource = c_tripTime;
					break;

				default:
					sImageResource = string.Empty;
					break;
			}

			return Manager.SetImageAsync(_args.context, sImageResource);
		}

		public override Task SwitchAndUpdateMode(StreamDeckEventPayload args)
		{
			// This comparison is case-sensitive, unlike drawing: only exactly "distance" turns
			// into "time", and every other value, including "Time", becomes "distance".
			SettingsModel.DefaultMode = SettingsModel.DefaultMode switch
			{
				"distance" => "time",
				_ => "distance"
			};

			SetInitialImage();
			// The toggled mode is written back so it persists with the action's settings.
			return Manager.SetSettingsAsync(args.context, SettingsModel);
		}
	}
}
