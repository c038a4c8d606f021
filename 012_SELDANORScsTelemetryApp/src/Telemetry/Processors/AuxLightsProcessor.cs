/*
 * Turns each aux-light change event into a small DTO, remembers it as the latest state and hands
 * it to the publisher without waiting. GetLastSnapshot replays that remembered state under the
 * same event type.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class AuxLightsDto
{
    public required int AuxFront { get; init; }
    public required int AuxRoof { get; init; }
}
public sealed class AuxLightsProcessor : ITelemetryProcessor
{
    private const string EventType = "auxLightsStateChanged";
    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first event arrives, so GetLastSnapshot returns null before then.
    /// </summary>
    private object? _lastData;

    public AuxLightsProcessor(ITelemetryPublisher publisher)
    {
        _publisher = publisher;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.AuxLightsStateChanged += OnAuxLightsStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.AuxLightsStateChanged -= OnAuxLightsStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnAuxLightsStateChanged(object? sender, AuxLightsEventArgs e)
    {
        var dto = new AuxLightsDto
        {
            AuxFront = (int)e.AuxFront,
            AuxRoof = (int)e.AuxRoof
        };
        _lastData = dto;
        // The publish task is discarded, so the handler returns without waiting for the sinks.
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
