/*
 * Publishes a payload of any type under a type name, optionally cancellable.
 */
using System.Threading;
using System.Threading.Tasks;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Wire;

public interface ITelemetryPublisher
{
    Task PublishAsync<T>(string type, T data, CancellationToken cancellationToken = default);
}
