/*
 * Mirrors whether a trailer is attached on a key. Each telemetry change is stored and redrawn as
 * the on or off PNG, and the off image is shown until the first event.
 */
using ModsStudio2Library.StreamDeck;
using MimeDex;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System.Threading.Tasks;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = StreamDeckUuids.ATrailer)]
    internal class TrailerAction : KeypressBaseAction
    {
        private const string c_trailerOff = "Images/Actions/TrailerOff.png";
        private const string c_trailerOn = "Images/Actions/TrailerOn.png";

        private TrailerEventArgs _lastState;

        public TrailerAction()
        {
            ScsSdkTelemetry.Instance.TrailerStateChanged += Instance_TrailerStateChanged;
        }

        /// <summary>
        /// The Task from DrawIcon is not awaited. A change that arrives before the key has a
        /// context is kept and shown on the next draw.
        /// </summary>
        private void Instance_TrailerStateChanged(object sender, TrailerEventArgs args)
        {
            _lastState = args;
            DrawIcon();
        }

        public override Task DrawIcon()
        {
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            return Manager.SetImageAsync(_args.context, _lastState.TrailerAttached ? c_trailerOn : c_trailerOff);
        }

        public override Task SetInitialImage()
        {
            Log.Write($"TrailerAction: SetInitialImage");
            return Manager.SetImageAsync(_args.context, c_trailerOff);
        }
    }
}
