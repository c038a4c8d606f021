/*
 * Relays engine brake on/off events as an EngineBrakeDto and publishes it without waiting for
 * delivery. The latest one is cached so GetLastSnapshot can return it.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class EngineBrakeDto
{
    public required bool EngineBrakeOn { get; init; }
}
public sealed class EngineBrakeProcessor : ITelemetryProcessor
{
    private const string EventType = "engineBrakeStateChanged";
    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Stays null until the first event, and the snapshot method returns null in that case.
    /// </summary>
    private object? _lastData;

    public EngineBrakeProcessor(ITelemetryPublisher publisher)
    {
        _publisher = publisher;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.EngineBrakeStateChanged += OnEngineBrakeStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.EngineBrakeStateChanged -= OnEngineBrakeStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnEngineBrakeStateChanged(object? sender, EngineBrakeEventArgs e)
    {
        var dto = new EngineBrakeDto { EngineBrakeOn = e.EngineBrakeOn };
        // Cached before the publish call, so the snapshot matches the message just sent.
        _lastData = dto;
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
