/*
 * Connects the telemetry pipeline to the forwarder. Each envelope is reshaped into an object with
 * type, ts and data and broadcast, or dropped when the forwarder is not running.
 */
using System.Threading;
using System.Threading.Tasks;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.StreamDeck
{
    public sealed class StreamDeckTelemetrySink : ITelemetrySink
    {
        private readonly StreamDeckForwarder _forwarder;

        public StreamDeckTelemetrySink(StreamDeckForwarder forwarder)
        {
            _forwarder = forwarder;
        }

        /// <summary>
        /// Nothing is buffered while the forwarder is stopped, so envelopes published before it
        /// starts are lost. The broadcast task is returned directly, so its failures surface to the
        /// caller.
        /// </summary>
        public Task PublishAsync<T>(TelemetryEnvelope<T> envelope, CancellationToken cancellationToken)
        {
            // Forwarder not running => drop.
            if (!_forwarder.IsRunning)
            {
                return Task.CompletedTask;
            }

            return _forwarder.BroadcastAsync(new
            {
                type = envelope.Type,
                ts = envelope.Ts,
                data = envelope.Data
            }, cancellationToken);
        }
    }
}
