using MimeDex;
using ModsStudio2Library.Utils.Extensions;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects a when a trip state changes, publishing the remaining distance and remaining time including the game.
/// </summary>
public sealed class TripProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "tripStateChanged";

    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first trip event.
    /// </summary>
    private object? _lastData;

    public TripProcessor(ITelemetryPublisher publisher) => _publisher = publisher;

    /// <summary>
    /// Subscribes the processor to trip state events
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.TripStateChanged += OnTripStateChanged;
    }
    
    /// <summary>
    /// Unsubscribes from trip state events.
    /// </summary>
    /// <param name="telemetry">Telemetry SDK</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.TripStateChanged -= OnTripStateChanged;
    }
    
    /// <summary>
    /// Returns the last trip state for late overlays.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    
    /// <summary>
    /// Updates state of trip remaining distance and time and publish changes
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments containing updated trip distance and time</param>
    private void OnTripStateChanged(object? sender, TripEventArgs e)
    {
        var dto = new TripDto
        {
            RemainingDistanceKm = e.RemainingDistance,
            RemainingTimeText = e.RemainingTime.ToFormatedTime("h", "m", " ", forceLongLabels: false),
            Game = ScsSdkTelemetry.Instance.Variables.Game.ToString()
        };
        _lastData = dto;
        // Not awaited.
        _publisher.PublishAsync(EventType, dto);
    }
    
}
