/*
 * Takes a payload already wrapped in a TelemetryEnvelope; cancellation token required.
 */
using System.Threading;
using System.Threading.Tasks;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Wire;

public interface ITelemetrySink
{
    Task PublishAsync<T>(TelemetryEnvelope<T> envelope, CancellationToken cancellationToken);
}
