/*
 * Converts beacon on/off events into a BeaconDto, keeps the most recent one for snapshot requests,
 * and publishes it under its event type without awaiting the result.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class BeaconDto
{
    public required bool BeaconOn { get; init; }
}
public sealed class BeaconProcessor : ITelemetryProcessor
{
    private const string EventType = "beaconStateChanged";
    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Holds the last published DTO and stays null until a beacon event has been handled, so no
    /// snapshot is offered before then.
    /// </summary>
    private object? _lastData;

    public BeaconProcessor(ITelemetryPublisher publisher)
    {
        _publisher = publisher;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.BeaconStateChanged += OnBeaconStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.BeaconStateChanged -= OnBeaconStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnBeaconStateChanged(object? sender, BeaconEventArgs e)
    {
        var dto = new BeaconDto { BeaconOn = e.BeaconOn };
        // Stored before publishing, so a snapshot taken during the publish already reflects this
        // state.
        _lastData = dto;
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
