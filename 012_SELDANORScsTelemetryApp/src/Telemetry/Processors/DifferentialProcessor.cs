/*
 * Combines two event streams, differential lock changes and speed changes. A lock change always
 * publishes. A speed change publishes only while the lock is on and the speed crosses the 35 km/h
 * threshold in either direction, so a moving truck does not emit a message on every speed update.
 * Pro-tier licences also get a warning flag that is true while the lock is on above that speed.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class DifferentialDto
{
    public required bool DifferentialLockOn { get; init; }
    public bool? SpeedWarning { get; init; }
}
public sealed class DifferentialProcessor : ITelemetryProcessor
{
    private const string EventType = "differentialStateChanged";
    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;

    private object? _lastData;
    private bool _diffLockOn;
    /// <summary>
    /// Starts at 0 and keeps updating while the lock is off, so engaging the lock later uses the
    /// current speed.
    /// </summary>
    private int _speedKmh;
    private const int SpeedWarningKmh = 35;

    public DifferentialProcessor(ITelemetryPublisher publisher, LicenseState license)
    {
        _publisher = publisher;
        _license = license;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.DifferentialStateChanged += OnDifferentialStateChanged;
        telemetry.SpeedStateChanged += OnSpeedStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.DifferentialStateChanged -= OnDifferentialStateChanged;
        telemetry.SpeedStateChanged -= OnSpeedStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnDifferentialStateChanged(object? sender, DifferentialEventArgs e)
    {
        _diffLockOn = e.DifferentialLockOn;
        Publish();
    }

    private void OnSpeedStateChanged(object? sender, SpeedEventArgs e)
    {
        var prev = _speedKmh;
        _speedKmh = e.SpeedKmh;

        var wasOver = prev > SpeedWarningKmh;
        var isOver = _speedKmh > SpeedWarningKmh;
        // Crossing is strict. With the lock on, going from 30 to 40 publishes a warning, going
        // from 40 to 50 publishes nothing, and exactly 35 counts as not over.
        if (_diffLockOn && wasOver != isOver)
            Publish();
    }

    private void Publish()
    {
        var dto = new DifferentialDto
        {
            DifferentialLockOn = _diffLockOn,
            SpeedWarning = !_license.HasProTier() ? null : _diffLockOn && _speedKmh > SpeedWarningKmh
        };
        _lastData = dto;
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
