/*
 * Shows whether the truck's or the trailer's lifted axle is raised, chosen by the LiftAxle
 * setting. Telemetry events store the latest lift state and redraw the matching on or off PNG.
 */
using MimeDex;
using VelmeTec.Models;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
	[ActionUuid(Uuid = "studio.mods.streamdeck.ms2.wheellift")]
	internal class WheelLiftAction : KeypressBaseAction<WheelLiftModel>
	{
		private const string c_liftTrailerOff = "Images/Actions/LiftTrailerOff.png";
		private const string c_liftTrailerOn = "Images/Actions/LiftTrailerOn.png";
		private const string c_liftTruckOff = "Images/Actions/LiftTruckOff.png";
		private const string c_liftTruckOn = "Images/Actions/LiftTruckOn.png";

		private WheelLiftEventArgs _lastState;

		public WheelLiftAction()
		{
			ScsSdkTelemetry.Instance.WheelLiftStateChanged += Instance_WheelLiftStateChanged;
		}

		#region events

		private void Instance_WheelLiftStateChanged(object sender, WheelLiftEventArgs wheelEventArguments)
		{
			_lastState = wheelEventArguments;
			DrawIcon();
		}

		#endregion events

		public override Task DrawIcon()
		{
			if (_args == null) return Task.CompletedTask;
			if (_lastState == null) return SetInitialImage();

			// Any LiftAxle value other than "truck" selects the trailer images.
			var sIcon = SettingsModel.LiftAxle == "truck"
				? _lastState.TruckAxleLifted ? c_liftTruckOn : c_liftTruckOff
				: _lastState.TrailerAxleLifted ? c_liftTrailerOn : c_liftTrailerOff;

			return Manager.SetImageAsync(_args.context, sIcon);
		}

		public override Task OnPropertyInspectorDidAppear(StreamDeckEventPayload args)
		{
			// Opening the property inspector resets the key to the off picture of the selected
			// axle until the next telemetry event.
			SetInitialImage();
			return base.OnPropertyInspectorDidAppear(args);
		}

		public override Task SetInitialImage()
		{
			return Manager.SetImageAsync(_args.context, SettingsModel.LiftAxle == "truck" ? c_liftTruckOff : c_liftTrailerOff);
		}
	}
}
