using MimeDex;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Reads SDK telemetry through Subscribe and Unsubscribe and exposes the latest snapshot.
/// </summary>
public interface ITelemetryProcessor
{
    void Subscribe(ScsSdkTelemetry telemetry);
    void Unsubscribe(ScsSdkTelemetry telemetry);
    TelemetrySnapshot GetLastSnapshot();
}
