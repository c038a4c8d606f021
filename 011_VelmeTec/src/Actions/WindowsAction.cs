/*
 * Shows one of four window pictures chosen only from settings, by combining vehicle side and
 * window direction.
 */
using VelmeTec.Models;
using StreamDeckLib;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
	[ActionUuid(Uuid = "studio.mods.streamdeck.ms2.windows")]
	public class WindowsAction : KeyPressDualAction<WindowsModel>
	{
		private const string c_windowLeftDown = "Images/Actions/WindowLeftDown.png";
		private const string c_windowLeftUp = "Images/Actions/WindowLeftUp.png";
		private const string c_windowRightDown = "Images/Actions/WindowRightDown.png";
		private const string c_windowRightUp = "Images/Actions/WindowRightUp.png";

		#region Public Methods and Operators

		public override Task DrawIcon()
		{
			Log.Write("WindowsAction: DrawIcon", "DrawIcon");
			if (_args == null) return Task.CompletedTask;

			var sValue = SettingsModel.VehicleSide + SettingsModel.WindowDirection;
			Log.Write("Value: " + sValue, "DrawIcon");

			// Side and direction are concatenated and lowercased, so "L" and "U" give "lu"; any
			// unmatched pair falls back to the left-up picture.
			string sIcon = sValue.ToLower() switch
			{
				"lu" => c_windowLeftUp,
				"ld" => c_windowLeftDown,
				"ru" => c_windowRightUp,
				"rd" => c_windowRightDown,
				_ => c_windowLeftUp,
			};
			return Manager.SetImageAsync(_args.context, sIcon);
		}

		public override Task SetInitialImage()
		{
			Log.Write("WindowsAction: SetInitialImage", "SetInitialImage");
			// The image depends only on settings, so the initial image is simply the normal
			// drawing.
			return DrawIcon();
		}

		#endregion Public Methods and Operators
	}
}
