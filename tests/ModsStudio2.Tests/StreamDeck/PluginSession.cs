using System.Globalization;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Logging.Abstractions;
using MimeDex;
using MimeDex.Models;
using StreamDeckHost;
using StreamDeckLib;

namespace ModsStudio2.Tests.StreamDeck;

/// <summary>
/// The plug-in's ConnectionManager with every VelmeTec action, connected to a loopback stand-in of
/// the Stream Deck app; the game is a telemetry map that ScsSdkTelemetry.Instance polls.
/// </summary>
public sealed class PluginSession : IAsyncDisposable
{
    private const string c_plugin = "studio.mods.streamdeck.ms2";
    private readonly StreamDeckAppServer _server = new();
    private readonly Task _plugin;
    private readonly List<JsonObject> _received = [];

    private PluginSession()
    {
        var args = new[] { "-port", _server.Port.ToString(), "-pluginUUID", c_plugin, "-registerEvent", "registerPlugin", "-info", "{}" };
        _plugin = ConnectionManager.Initialize(args, NullLoggerFactory.Instance)
            .RegisterAllActions(typeof(VelmeTec.Actions.LightsAction).Assembly)
            .StartAsync();
    }

    public static async Task<PluginSession> StartAsync()
    {
        Game.Reset();
        var session = new PluginSession();
        await session._server.AcceptPluginAsync(TimeSpan.FromSeconds(10));
        return session;
    }

    public async ValueTask DisposeAsync()
    {
        await _server.CloseAsync();
        await _plugin.WaitAsync(TimeSpan.FromSeconds(5));
        _server.Dispose();
    }

    /// <summary>
    /// Sends an event for a key of the named action, with the key's settingsModel (JSON) and the
    /// extra payload members given.
    /// </summary>
    public Task SendAsync(string eventName, string action, string context, string settingsModel = "{}", JsonObject extra = null)
    {
        var payload = new JsonObject { ["settings"] = new JsonObject { ["settingsModel"] = JsonNode.Parse(settingsModel) } };
        foreach (var (key, value) in extra ?? []) payload[key] = value?.DeepClone();
        return _server.SendEventAsync(eventName, $"{c_plugin}.{action}", context, payload);
    }

    /// <summary>
    /// The next message of the given event for the context that satisfies the condition; messages
    /// passed over on the way are skipped.
    /// </summary>
    public async Task<JsonObject> NextAsync(string eventName, string context, Func<JsonObject, bool> condition = null, int timeoutMs = 5000)
    {
        var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (DateTime.UtcNow < end)
        {
            var message = await _server.ReceiveAsync(end - DateTime.UtcNow);
            if (message is null) break;
            _received.Add(message);
            if ((string)message["event"] == eventName && (string)message["context"] == context && (condition?.Invoke(message) ?? true)) return message;
        }

        throw new TimeoutException($"no {eventName} for {context}; got: {string.Join(" | ", _received.Select(Describe))}");
    }

    /// <summary>
    /// The next image of a key: a placeholder's title (PNG tEXt or SVG title element), with the
    /// SVG text after it.
    /// </summary>
    public async Task<string> NextImageAsync(string context, string expectedTitle = null, int timeoutMs = 5000)
    {
        var message = await NextAsync("setImage", context, m => expectedTitle is null || Describe(m).StartsWith(expectedTitle), timeoutMs);
        return Describe(message);
    }

    public static string Describe(JsonObject message)
    {
        var image = (string)message["payload"]?["image"];
        if (image is null) return message.ToJsonString();
        if (image.StartsWith("data:image/svg+xml;charset=utf8,"))
        {
            var svg = image[(image.IndexOf(',') + 1)..];
            var title = svg[(svg.IndexOf("<title>") + 7)..svg.IndexOf("</title>")];
            return title + " " + svg;
        }

        var png = Convert.FromBase64String(image[(image.IndexOf(',') + 1)..]);
        var text = Encoding.Latin1.GetString(png);
        var start = text.IndexOf("Title\0");
        return start < 0 ? "png" : text.Substring(start + 6, text.IndexOf("IDAT") - start - 6 - 8);
    }
}

/// <summary>
/// The game's telemetry map, named in MimeDex's setting before ScsSdkTelemetry.Instance first
/// reads it; values are TelemetryLayout fields ("Name=Value ...").
/// </summary>
public static class Game
{
    private static readonly object s_lock = new();
    private static MemoryMappedViewAccessor s_view;
    private static TelemetryLayout s_layout;

    public static void Reset()
    {
        lock (s_lock)
        {
            if (s_view is null)
            {
                var path = Path.Combine(Path.GetTempPath(), "velmetec-" + Guid.NewGuid().ToString("N"));
                var stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
                stream.SetLength(Unsafe.SizeOf<TelemetryLayout>());
                s_view = MemoryMappedFile.CreateFromFile(stream, null, 0, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, false).CreateViewAccessor();
                Environment.SetEnvironmentVariable(SharedMemory.MapFileSetting, path);
                s_layout = new TelemetryLayout { SdkActive = true, Game = ScsGame.Ets2, FuelCapacity = 400, RetarderStepCount = 3 };
                s_view.Write(0, ref s_layout);
                _ = ScsSdkTelemetry.Instance;
                File.Delete(path);
            }
        }

        Write("Speed=0 ParkingLights=False BeamLow=False BlinkerLeftOn=False Fined=False CruiseControl=False");
        Thread.Sleep(300);
    }

    public static void Write(string values)
    {
        lock (s_lock)
        {
            object layout = s_layout;
            foreach (var pair in values.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
            {
                var field = typeof(TelemetryLayout).GetField(pair[0]);
                field.SetValue(layout, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, pair[1]) : Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
            }

            s_layout = (TelemetryLayout)layout;
            s_layout.Timestamp++;
            s_view.Write(0, ref s_layout);
        }
    }
}

/// <summary>
/// Collects what the WindowsInput stand-in writes to standard error for each key event.
/// </summary>
public sealed class KeyLog : TextWriter
{
    private static readonly KeyLog s_instance = new(Console.Error);
    private readonly TextWriter _inner;
    private readonly StringBuilder _text = new();
    private bool _installed;

    private KeyLog(TextWriter inner) => _inner = inner;

    public override Encoding Encoding => _inner.Encoding;

    public static int Start()
    {
        lock (s_instance._text)
        {
            if (!s_instance._installed) Console.SetError(s_instance);
            s_instance._installed = true;
            return s_instance._text.Length;
        }
    }

    /// <summary>
    /// The key events ("KeyDown NAME") of the named keys written since the mark, once there are at
    /// least count of them or the time is up; other tests' keys are left out.
    /// </summary>
    public static string[] Since(int mark, int count, params string[] keys)
    {
        string[] lines = [];
        SpinWait.SpinUntil(() =>
        {
            lock (s_instance._text)
            {
                lines = s_instance._text.ToString(mark, s_instance._text.Length - mark).Split('\n', StringSplitOptions.RemoveEmptyEntries)
                    .Where(l => l.StartsWith("WindowsInput: ")).Select(l => l["WindowsInput: ".Length..l.IndexOf(" (")])
                    .Where(l => keys.Contains(l[(l.IndexOf(' ') + 1)..])).ToArray();
                return count > 0 && lines.Length >= count;
            }
        }, count == 0 ? 300 : 3000);
        return lines;
    }

    public override void Write(char value)
    {
        lock (_text) _text.Append(value);
        _inner.Write(value);
    }

    public override void Write(string value)
    {
        lock (_text) _text.Append(value);
        _inner.Write(value);
    }
}
