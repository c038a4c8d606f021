/*
 * Forwards the cruise control state with the set speed in both km/h and mph. Each message is
 * tagged with the game identifier read from the telemetry singleton, and the last message is kept
 * for snapshots.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class CruiseControlDto
{
    public required bool On { get; init; }
    /// <summary>
    /// Both speed units are copied straight from the event; nothing here converts one into the
    /// other.
    /// </summary>
    public required int SpeedKph { get; init; }
    public required int SpeedMph { get; init; }
    public required string Game { get; init; }
}

public sealed class CruiseControlProcessor : ITelemetryProcessor
{
    private const string EventType = "cruiseControlStateChanged";
    private readonly ITelemetryPublisher _publisher;
    private object? _lastData;

    public CruiseControlProcessor(ITelemetryPublisher publisher)
    {
        _publisher = publisher;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.CruiseControlStateChanged += OnCruiseControlStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.CruiseControlStateChanged -= OnCruiseControlStateChanged;
    }

    public TelemetrySnapshot? GetLastSnapshot() =>
            _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnCruiseControlStateChanged(object? sender, CruiseControlEventArguments e)
    {
        var dto = new CruiseControlDto
        {
            On = e.On,
            SpeedKph = e.SpeedKph,
            SpeedMph = e.SpeedMph,
            Game = ScsSdkTelemetry.Instance.Variables.Game.ToString()
        };
        _lastData = dto;
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
