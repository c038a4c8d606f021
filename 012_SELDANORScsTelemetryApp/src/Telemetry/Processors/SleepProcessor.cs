using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detect changes to sleep state, publishing the data in minutes left and the full rest interval in minutes.
/// </summary>
public sealed class SleepProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "sleepStateChanged";

    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first sleep event.
    /// </summary>
    private object? _lastData;

    public SleepProcessor(ITelemetryPublisher publisher) => _publisher = publisher;

    /// <summary>
    /// Subscribes the processor to sleep state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.SleepStateChanged += OnSleepStateChanged;
    }
    
    /// <summary>
    /// Unsubscribes the processor from sleep state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.SleepStateChanged -= OnSleepStateChanged;
    }
    
    /// <summary>
    /// Returns the last sleep state for a late overlay.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    private void OnSleepStateChanged(object? sender, SleepEventArgs e)
    {
        // The game is read from the SDK singleton because the event carries only the minutes.
        var game = ScsSdkTelemetry.Instance.Variables.Game;
        // Full rest interval per game: Ets2 gives 11 h = 660 min, any other game 14 h = 840 min.
        var restIntervalMinutes = (game == ScsGame.Ets2 ? 11 : 14) * 60;
        var dto = new SleepDto
        {
            MinutesLeft = e.MinutesLeft,
            Game = game.ToString(),
            RestIntervalMinutes = restIntervalMinutes
        };
        _lastData = dto;
        // Not awaited.
        _publisher.PublishAsync(EventType, dto);
    }
}
