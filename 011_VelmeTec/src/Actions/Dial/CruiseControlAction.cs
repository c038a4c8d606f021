/*
 * Drives a dial action that mirrors the game's cruise control state on both the dial's touchscreen
 * and its key image. Telemetry state-change events store the latest cruise state and trigger a
 * redraw. DrawIcon picks a touchscreen layout from ScreenMode and a key image from KeyMode. Each
 * drawing step fills SVG templates, loaded once in the constructor, with colours and speed text
 * derived from that stored state. Before any state arrives, SetInitialImage draws every element
 * grey and showing "OFF".
 */
using MimeDex;
using VelmeTec.Models;
using VelmeTec.Style;
using VelmeTec.Utils;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.IO;
using System.Threading.Tasks;

namespace VelmeTec.Actions.Dial
{
	[ActionUuid(Uuid = "studio.mods.streamdeck.ms2.cruise")]
	public class CruiseControlAction : DialBaseAction<PlusMinusModel>
	{
		private const string c_svgCruiseBase = "Images/Actions/SVG/CruiseBlank.svg";
		private const string c_svgCruiseBig = "Images/Actions/SVG/CruiseBig.svg";
		private const string c_svgCruiseBigStatus = "Images/Actions/SVG/CruiseBigStatus.svg";
		private const string c_svgCruiseIcon = "Images/Actions/SVG/CruiseIcon.svg";
		private const string c_svgCruiseMinus = "Images/Actions/SVG/CruiseMinus.svg";
		private const string c_svgCruisePlus = "Images/Actions/SVG/CruisePlus.svg";
		private const string c_svgCruiseStatus = "Images/Actions/SVG/CruiseStatus.svg";

		private readonly string _svgCruiseBase;
		private readonly string _svgCruiseBig;
		private readonly string _svgCruiseBigStatus;
		private readonly string _svgCruiseIcon;
		private readonly string _svgCruiseMinus;
		private readonly string _svgCruisePlus;
		private readonly string _svgCruiseStatus;

		/// <summary>
		/// Holds the most recent telemetry snapshot; it stays null until the first
		/// CruiseControlStateChanged event, and DrawIcon falls back to the initial image while it
		/// is null.
		/// </summary>
		private CruiseControlEventArguments _lastState;

		public CruiseControlAction()
		{
			// SimpleClick makes each rotate event send one key press in the turn direction,
			// instead of the timed key holds the base class uses by default.
			DialMode = DialRotateSimulationMode.SimpleClick;
			_svgCruiseBase = File.ReadAllText(c_svgCruiseBase);
			_svgCruiseMinus = File.ReadAllText(c_svgCruiseMinus);
			_svgCruisePlus = File.ReadAllText(c_svgCruisePlus);
			_svgCruiseStatus = File.ReadAllText(c_svgCruiseStatus);
			_svgCruiseIcon = File.ReadAllText(c_svgCruiseIcon);
			_svgCruiseBig = File.ReadAllText(c_svgCruiseBig);
			_svgCruiseBigStatus = File.ReadAllText(c_svgCruiseBigStatus);

			// Redraws are pushed by telemetry, so the key stays current without any polling here.
			ScsSdkTelemetry.Instance.CruiseControlStateChanged += Instance_CruiseControlStateChanged;
		}

		#region properties

		/// <summary>
		/// Minus is only available when cruise is on and set above zero; with no state yet, the
		/// lifted comparison null &gt; 0 is false.
		/// </summary>
		private bool CruiseMinusEnabled => (_lastState?.On ?? false) && _lastState?.SpeedKph > 0;
		private bool CruiseOn => _lastState?.On ?? false;
		private bool CruisePlusEnabled => CruiseOn;

		#endregion properties

		/// <summary>
		/// Yields "OFF" for initial drawing or when cruise is off. Otherwise it shows km/h for ETS2
		/// and mph for other games, for example SpeedKph 80 in ETS2 gives "80 km/h", or "80" when
		/// addUnits is false.
		/// </summary>
		private string GetCruiseSpeedValue(bool initial, bool addUnits) => !initial && CruiseOn ? ScsSdkTelemetry.Instance.Variables.Game == ScsGame.Ets2
				? _lastState.SpeedKph + (addUnits ? " km/h" : "")
				: _lastState.SpeedMph + (addUnits ? " mph" : "")
			: "OFF";

		#region events

		private void Instance_CruiseControlStateChanged(object sender, CruiseControlEventArguments args)
		{
			_lastState = args;
			DrawIcon();
		}

		#endregion events

		#region drawing

		private Task UpdateAndDrawDefaultStatus(bool initial = false)
		{
			string svgImage = UpdateBigSvgDisplay(_svgCruiseBig, initial);
			return Manager.SetDialFeedbackAsync(_args.context, CanvasPayload.Create(svgImage.ToSvgBase64()));
		}

		private Task UpdateAndDrawMs2Status(bool initial = false)
		{
			string svgImage = UpdateBigSvgDisplay(_svgCruiseBigStatus, initial);
			svgImage = svgImage.Replace("SPEED", GetCruiseSpeedValue(initial, addUnits: true));
			return Manager.SetDialFeedbackAsync(_args.context, CanvasPayload.Create(svgImage.ToSvgBase64()));
		}

		private Task UpdateAndDrawSdStatus(bool initial = false)
		{
			// Without the pro activation, the small-screen layout is replaced by the shared
			// pro-feature image.
			if (!_ms2ProActivated) return SetMs2ProTouchscreenImage();

			string svgImage = _svgCruiseIcon.Replace("{{COLOR}}", CruiseOn && !initial ? SvgColors.Orange : SvgColors.Gray);
			string speed = GetCruiseSpeedValue(initial, addUnits: true);

			var canvas = ValuePayload.Create(svgImage.ToSvgBase64(), speed);
			return Manager.SetDialFeedbackAsync(_args.context, canvas);
		}

		/// <summary>
		/// Recolours the template's main placeholder and its two literal marker colours to reflect
		/// the on, minus and plus states. Passing initial forces all three to grey.
		/// </summary>
		private string UpdateBigSvgDisplay(string baseSvg, bool initial)
		{
			return baseSvg
				.Replace("{{COLOR}}", CruiseOn && !initial ? SvgColors.Orange : SvgColors.Gray)
				.Replace("#ff1ec1", CruiseMinusEnabled && !initial ? SvgColors.Red : SvgColors.Gray)
				.Replace("#ffcb1f", CruisePlusEnabled && !initial ? SvgColors.Green : SvgColors.Gray);
		}

		public override Task DrawIcon()
		{
			// With no event arguments yet, there is no context to draw into, so nothing is sent.
			if (_args == null) return Task.CompletedTask;
			if (_lastState == null) return SetInitialImage();

			// The touchscreen update task is started but not returned; only the key-image task
			// goes back to the caller.
			switch (SettingsModel.ScreenMode)
			{
				case "ms2":
					UpdateAndDrawMs2Status();
					break;

				case "sd":
					UpdateAndDrawSdStatus();
					break;

				default:
					UpdateAndDrawDefaultStatus();
					break;
			}

			// Update paint button
			string sIcon = SettingsModel.KeyMode switch
			{
				"plus" => _svgCruisePlus.Replace("{{COLOR}}", CruisePlusEnabled ? SvgColors.Green : SvgColors.Gray),
				"minus" => _svgCruiseMinus.Replace("{{COLOR}}", CruiseMinusEnabled ? SvgColors.Red : SvgColors.Gray),
				_ => _svgCruiseStatus.Replace("{{COLOR}}", CruiseOn ? SvgColors.Orange : SvgColors.Gray).Replace("SPEED", GetCruiseSpeedValue(false, false))
			};

			return Manager.SetSvgImageAsync(_args.context, sIcon);
		}

		#endregion drawing

		/// <summary>
		/// Mirrors DrawIcon with initial set to true, so every colour is grey and speeds read
		/// "OFF"; the status key mode uses the blank base SVG instead of a filled status.
		/// </summary>
		public override Task SetInitialImage()
		{
			switch (SettingsModel.ScreenMode)
			{
				case "ms2":
					UpdateAndDrawMs2Status(true);
					break;

				case "sd":
					UpdateAndDrawSdStatus(true);
					break;

				default:
					UpdateAndDrawDefaultStatus(true);
					break;
			}

			string sIcon = SettingsModel.KeyMode switch
			{
				"plus" => _svgCruisePlus.Replace("{{COLOR}}", SvgColors.Gray),
				"minus" => _svgCruiseMinus.Replace("{{COLOR}}", SvgColors.Gray),
				_ => _svgCruiseBase
			};
			return Manager.SetSvgImageAsync(_args.context, sIcon);
		}
	}
}
