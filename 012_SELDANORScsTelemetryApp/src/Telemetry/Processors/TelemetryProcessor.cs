/*
 * Each processor attaches its handlers in Subscribe and detaches them in Unsubscribe, and
 * GetLastSnapshot returns its latest payload tagged with its event type, or null before any event.
 */
using MimeDex;
using ModsStudio2Library.Utils.Extensions;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class TelemetrySnapshot
{
    public required string Type { get; init; }
    public required object Data { get; init; }
}

public interface ITelemetryProcessor
{
    void Subscribe(ScsSdkTelemetry telemetry);
    void Unsubscribe(ScsSdkTelemetry telemetry);
    TelemetrySnapshot? GetLastSnapshot();
}
