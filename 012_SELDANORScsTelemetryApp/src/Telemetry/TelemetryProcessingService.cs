/*
 * Switches all injected processors on or off against the shared telemetry singleton, following the
 * persisted setting. Initialize applies the stored value, and SetEnabled changes it and then
 * applies it. Enabling subscribes every processor, asks for the last data to be replayed and
 * resumes the feed. Disabling pauses first and then unsubscribes.
 */
using Microsoft.Extensions.Logging;
using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Processors;
using SELDANOR.ScsTelemetryApp.Utils;

namespace SELDANOR.ScsTelemetryApp.Telemetry;

public sealed class TelemetryProcessingService
{
    private static readonly ILogger Logger = AppLogging.CreateLogger("TelemetryProcessing");
    private readonly AppSettings _settings;
    private readonly List<ITelemetryProcessor> _processors;
    private ScsSdkTelemetry? _telemetry;
    /// <summary>
    /// Guards both directions, because repeated enables would otherwise add each event handler
    /// again and double the publishes per event.
    /// </summary>
    private bool _subscribed;

    public TelemetryProcessingService(AppSettings settings, IEnumerable<ITelemetryProcessor> processors)
    {
        _settings = settings;
        // Copied into a list, so the subscribe and unsubscribe loops walk the processors in the
        // same fixed order.
        _processors = [.. processors];
    }

    public bool Enabled => _settings.TelemetryProcessingEnabled;

    public void RefreshSnapshots()
    {
        if (!_subscribed)
            return;

        _telemetry?.TriggerUpdateWithLastData(false);
    }
    public void Initialize()
    {
        Logger.LogInformation("Telemetry processing initialize. Enabled={Enabled}", _settings.TelemetryProcessingEnabled);
        Apply(_settings.TelemetryProcessingEnabled);
    }

    public void SetEnabled(bool enabled)
    {
        _settings.TelemetryProcessingEnabled = enabled;
        Logger.LogInformation("Telemetry processing toggled: {Enabled}", enabled);
        Apply(enabled);
    }

    private void Apply(bool enabled)
    {
        // Fetched lazily on the first Apply, so the singleton is not touched until Initialize or
        // SetEnabled runs.
        _telemetry ??= ScsSdkTelemetry.Instance;
        if (enabled)
        {
            SubscribeAll();
            RefreshSnapshots();
            _telemetry.Resume();
            Logger.LogInformation("Telemetry processing resumed.");
        }
        else
        {
            _telemetry.Pause();
            UnsubscribeAll();
            Logger.LogInformation("Telemetry processing paused.");
        }
    }

    private void SubscribeAll()
    {
        if (_telemetry == null || _subscribed)
            return;

        for (int i = 0; i < _processors.Count; i++)
            _processors[i].Subscribe(_telemetry);

        _subscribed = true;
    }

    private void UnsubscribeAll()
    {
        if (_telemetry == null || !_subscribed)
            return;

        for (int i = 0; i < _processors.Count; i++)
            _processors[i].Unsubscribe(_telemetry);

        _subscribed = false;
    }
}
