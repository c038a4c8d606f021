/*
 * Mirrors the game's parking brake on a key. Each telemetry change is stored and redrawn as the on
 * or off PNG, and the off image is shown until the first event.
 */
using ModsStudio2Library.StreamDeck;
using MimeDex;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = StreamDeckUuids.AParking)]
    internal class ParkingAction : KeypressBaseAction
    {
        private const string c_parkingOff = "Images/Actions/ParkingOff.png";
        private const string c_parkingOn = "Images/Actions/ParkingOn.png";

        private ParkingEventArgs _lastState;

        public ParkingAction()
        {
            ScsSdkTelemetry.Instance.ParkingStateChanged += Instance_ParkingStateChanged;
        }

        /// <summary>
        /// The Task from DrawIcon is not awaited. A change that arrives before the key has a
        /// context is kept and shown on the next draw.
        /// </summary>
        private void Instance_ParkingStateChanged(object sender, ParkingEventArgs parkingEventArgs)
        {
            _lastState = parkingEventArgs;
            DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            return Manager.SetImageAsync(_args.context, _lastState.ParkingBrakeOn ? c_parkingOn : c_parkingOff);
        }

        public override Task SetInitialImage()
        {
            return Manager.SetImageAsync(_args.context, c_parkingOff);
        }
    }
}
