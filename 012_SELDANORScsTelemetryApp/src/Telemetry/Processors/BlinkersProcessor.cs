/*
 * Maps blinker events to a left/right pair of flags, caches the result and pushes it to the
 * publisher without awaiting delivery. Each message carries the values of both sides taken from
 * the same event.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class BlinkersDto
{
    public required bool Left { get; init; }
    public required bool Right { get; init; }
}
public sealed class BlinkersProcessor : ITelemetryProcessor
{
    private const string EventType = "blinkerStateChanged";
    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first blinker event, and GetLastSnapshot checks this field to decide whether
    /// there is anything to return.
    /// </summary>
    private object? _lastData;

    public BlinkersProcessor(ITelemetryPublisher publisher)
    {
        _publisher = publisher;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.BlinkerStateChanged += OnBlinkerStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.BlinkerStateChanged -= OnBlinkerStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnBlinkerStateChanged(object? sender, BlinkerEventArguments e)
    {
        var dto = new BlinkersDto
        {
            Left = e.BlinkerLeftOn,
            Right = e.BlinkerRightOn
        };
        _lastData = dto;
        // The snapshot is cached first, so it matches the message that is being published here.
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
