using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detect changes to the odometer value in both Kilometers or Miles.
/// </summary>
public sealed class OdometerProcessor : ITelemetryProcessor
{
    #region Properties and Fields - Non-Public

    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "odometerStateChanged";
    /// <summary>
    /// Kilometres to miles factor, e.g. 1000 km gives about 621.37 mi.
    /// </summary>
    private const float KmToMiles = 0.621371f;

    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first odometer event.
    /// </summary>
    private object? _lastData;

    #endregion Properties and Fields - Non-Public

    public OdometerProcessor(ITelemetryPublisher publisher)
    {
        _publisher = publisher;
    }

    #region Methods - Public

    /// <summary>
    /// Susbscribe the processor to odometer state event
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.OdometerStateChanged += OnOdometerStateChanged;
    }

    /// <summary>
    /// Unsusbscribe the processor to odometer state event
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.OdometerStateChanged -= OnOdometerStateChanged;
    }
    
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    #endregion Methods - Public

    #region Methods - Non-Public

    /// <summary>
    /// Update the temp odometer value, and publish this value
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">The odometer state value</param>
    private void OnOdometerStateChanged(object? sender, OdometerEventArgs e)
    {
        // The game reports distance in km only; miles are derived here.
        var km = e.OdometerKm;
        var mi = km * KmToMiles;
        var dto = new OdometerDto
        {
            OdometerKm    = km,
            OdometerMi    = mi,
            OdometerKmInt = (int)Math.Round(km,  MidpointRounding.ToZero),
            OdometerMiInt = (int)Math.Round(mi,  MidpointRounding.ToZero),
            Game          = ScsSdkTelemetry.Instance.Variables.Game.ToString()
        };
        _lastData = dto;
        // The publish task is discarded.
        _publisher.PublishAsync(EventType, dto);
    }

    #endregion Methods - Non-Public
}
