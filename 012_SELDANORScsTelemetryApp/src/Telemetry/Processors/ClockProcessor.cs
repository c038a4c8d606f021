/*
 * Publishes the in-game time as a string in the "O" format. For licences with the pro tier it also
 * adds hand angles in degrees, both for the game clock and for the local wall clock. The latest
 * DTO is cached for snapshots, as the other processors do.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class ClockDto
{
    public required string GameTime { get; init; }
    /// <summary>
    /// Null when the licence lacks the pro tier; only GameTime is set in every case.
    /// </summary>
    public ClockAnalogDto? AnalogAnglesGame { get; init; }
    public ClockAnalogDto? AnalogAnglesIrl { get; init; }
}

public sealed class ClockAnalogDto
{
    public required double Minute { get; init; }
    public required double Hour { get; init; }
}

public sealed class ClockProcessor : ITelemetryProcessor
{
    private const string EventType = "clockStateChanged";
    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;
    private object? _lastData;

    public ClockProcessor(ITelemetryPublisher publisher, LicenseState license)
    {
        _publisher = publisher;
        _license = license;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.ClockStateChanged += OnClockStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.ClockStateChanged -= OnClockStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnClockStateChanged(object? sender, ClockEventArgs e)
    {
        // Read once, so both IRL angles come from the same instant.
        DateTime now = DateTime.Now;
        // Each minute adds 6 degrees to the minute hand. The hour hand gets 30 degrees per hour
        // plus half a degree per minute, so 14:30 yields Minute 180 and Hour (2 × 30) + 15 = 75.
        var dto = new ClockDto
        {
            GameTime = e.GameTime.Date.ToString("O"),
            AnalogAnglesGame = !_license.HasProTier() ? null : new ClockAnalogDto
            {
                Minute = e.GameTime.Date.Minute * 6,
                Hour = (e.GameTime.Date.Hour % 12) * 30 + e.GameTime.Date.Minute / 2.0
            },
            AnalogAnglesIrl = !_license.HasProTier() ? null : new ClockAnalogDto
            {
                Minute = now.Minute * 6,
                Hour = (now.Hour % 12) * 30 + now.Minute / 2.0
            },
        };
        _lastData = dto;
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
