/*
 * Wraps each published value in an envelope holding its type name and a UTC Unix time in
 * milliseconds, then delivers it to every registered sink one after another.
 */
namespace SELDANOR.ScsTelemetryApp.Telemetry.Wire;

public sealed class TelemetryEnvelope<T>
{
    public required string Type { get; init; }
    public required long Ts { get; init; }
    public required T Data { get; init; }
}
public sealed class TelemetryRouter : ITelemetryPublisher
{
    private readonly object _gate;
    private readonly List<ITelemetrySink> _sinks;

    public TelemetryRouter(IEnumerable<ITelemetrySink> sinks)
    {
        _gate = new object();
        _sinks = new List<ITelemetrySink>(sinks);
    }

    public void AddSink(ITelemetrySink sink)
    {
        lock (_gate)
        {
            _sinks.Add(sink);
        }
    }

    public void RemoveSink(ITelemetrySink sink)
    {
        lock (_gate)
        {
            _sinks.Remove(sink);
        }
    }

    public Task PublishAsync<T>(
        string type,
        T data,
        CancellationToken cancellationToken = default)
    {
        ITelemetrySink[] snapshot;
        lock (_gate)
        {
            // Copied under the lock, so sinks can be added or removed while a publish is in
            // progress without disturbing this loop.
            snapshot = _sinks.ToArray();
        }

        var envelope = new TelemetryEnvelope<T>
        {
            Type = type,
            Ts = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            Data = data
        };

        return PublishToAllAsync(envelope, snapshot, cancellationToken);
    }

    private static async Task PublishToAllAsync<T>(
        TelemetryEnvelope<T> envelope,
        ITelemetrySink[] sinks,
        CancellationToken cancellationToken)
    {
        for (int i = 0; i < sinks.Length; i++)
        {
            try
            {
                // Sinks are awaited in order, and an exception from one is swallowed so the
                // remaining sinks still receive the envelope.
                await sinks[i].PublishAsync(envelope, cancellationToken);
            }
            catch
            {
            }
        }
    }
}
