// Stand-in for the Stream Deck app: starts a plug-in as the app does
// (-port -pluginUUID -registerEvent -info), sends it the events of a script and prints every
// message the plug-in sends back, with images shortened to their kind and name.
// Usage: StreamDeckHost <plugin folder> [command ...]   (no commands: one command a line on standard input)
// Commands:
//   willAppear <action> <context> [settingsModel JSON] [Keypad|Encoder]
//   didReceiveSettings <context> <settingsModel JSON>
//   keyDown|keyUp|dialUp|touchTap|willDisappear|propertyInspectorDidAppear <context>
//   dialRotate <context> <ticks>
//   applicationDidTerminate | deviceDidConnect
//   wait <milliseconds>
// An action without a dot is taken as a name under the plug-in's UUID (lights -> <plugin UUID>.lights).
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using StreamDeckHost;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: StreamDeckHost <plugin folder> [command ...]");
    return 2;
}

var folder = Path.GetFullPath(args[0]);
var manifest = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "manifest.json")))!.AsObject();
var pluginUuid = (string)manifest["UUID"]!;

using var server = new StreamDeckAppServer();
var info = new JsonObject
{
    ["application"] = new JsonObject { ["language"] = "en", ["platform"] = OperatingSystem.IsWindows() ? "windows" : "linux", ["version"] = "6.4.0" },
    ["plugin"] = new JsonObject { ["uuid"] = pluginUuid, ["version"] = (string?)manifest["Version"] },
    ["devices"] = new JsonArray(new JsonObject { ["id"] = "device1", ["name"] = "Stream Deck +", ["type"] = 7, ["size"] = new JsonObject { ["columns"] = 4, ["rows"] = 2 } }),
};

using var plugin = Process.Start(PluginStartInfo(folder, (string)manifest["CodePath"]!, server.Port, pluginUuid, info.ToJsonString()))!;
var registration = await server.AcceptPluginAsync(TimeSpan.FromSeconds(30));
Console.WriteLine($"<- {registration.ToJsonString()}");

var printOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
var printer = Task.Run(async () =>
{
    while (await server.ReceiveAsync(TimeSpan.FromDays(1)) is { } message) Console.WriteLine($"<- {Shorten(message)!.ToJsonString(printOptions)}");
});

var contexts = new Dictionary<string, (string Action, string Controller, JsonObject Settings)>();
IEnumerable<string> commands = args.Length > 1 ? args.Skip(1) : ReadLines();
foreach (var line in commands)
{
    var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (parts.Length == 0 || parts[0].StartsWith('#')) continue;
    Console.WriteLine($"-> {line.Trim()}");

    switch (parts[0])
    {
        case "wait":
            await Task.Delay(Int32.Parse(parts[1]));
            break;

        case "applicationDidTerminate":
        case "deviceDidConnect":
            await server.SendEventAsync(parts[0], null, null, null);
            break;

        case "willAppear":
        {
            var action = parts[1].Contains('.') ? parts[1] : $"{pluginUuid}.{parts[1]}";
            var rest = parts.Length > 2 ? parts[2].Split(' ', 2) : Array.Empty<string>();
            var context = rest.Length > 0 ? rest[0] : throw new ArgumentException("willAppear needs a context");
            var (settingsText, controller) = SplitSettings(rest.Length > 1 ? rest[1] : "");
            contexts[context] = (action, controller, new JsonObject { ["settingsModel"] = JsonNode.Parse(settingsText) });
            await SendKeyEventAsync("willAppear", context, null);
            break;
        }

        case "didReceiveSettings":
        {
            var entry = contexts[parts[1]];
            contexts[parts[1]] = entry with { Settings = new JsonObject { ["settingsModel"] = JsonNode.Parse(parts[2]) } };
            await SendKeyEventAsync(parts[0], parts[1], null);
            break;
        }

        case "dialRotate":
            await SendKeyEventAsync(parts[0], parts[1], new JsonObject { ["ticks"] = Int32.Parse(parts[2]), ["pressed"] = false });
            break;

        case "touchTap":
            await SendKeyEventAsync(parts[0], parts[1], new JsonObject { ["tapPos"] = new JsonArray(100, 50), ["hold"] = false });
            break;

        default:
            await SendKeyEventAsync(parts[0], parts[1], null);
            break;
    }
}

await server.CloseAsync();
if (!plugin.WaitForExit(10000))
{
    Console.Error.WriteLine("The plug-in did not stop after the connection closed; stopping it.");
    plugin.Kill();
}

await printer.WaitAsync(TimeSpan.FromSeconds(5));
Console.WriteLine($"plug-in exited with {plugin.ExitCode}");
return 0;

// The settings the app keeps for a key go with every event of that key, as the Stream Deck app
// does; setSettings from the plug-in updates them.
async Task SendKeyEventAsync(string eventName, string context, JsonObject? extra)
{
    var (action, controller, settings) = contexts[context];
    var payload = new JsonObject
    {
        ["settings"] = settings.DeepClone(),
        ["coordinates"] = new JsonObject { ["column"] = 0, ["row"] = 0 },
        ["controller"] = controller,
        ["isInMultiAction"] = false,
    };
    foreach (var (key, value) in extra ?? new JsonObject()) payload[key] = value?.DeepClone();
    await server.SendEventAsync(eventName, action, context, payload);
}

IEnumerable<string> ReadLines()
{
    while (Console.ReadLine() is { } line) yield return line;
}

static (string Settings, string Controller) SplitSettings(string text)
{
    text = text.Trim();
    foreach (var controller in new[] { "Encoder", "Keypad" })
    {
        if (text.EndsWith(controller)) return (text[..^controller.Length].Trim() is { Length: > 0 } s ? s : "{}", controller);
    }

    return (text.Length > 0 ? text : "{}", "Keypad");
}

static ProcessStartInfo PluginStartInfo(string folder, string codePath, int port, string uuid, string info)
{
    var program = Path.Combine(folder, codePath);
    if (!OperatingSystem.IsWindows() && program.EndsWith(".exe")) program = program[..^4];

    var start = File.Exists(program)
        ? new ProcessStartInfo(program)
        : new ProcessStartInfo("dotnet") { ArgumentList = { Path.ChangeExtension(program, ".dll") } };
    foreach (var argument in new[] { "-port", port.ToString(), "-pluginUUID", uuid, "-registerEvent", "registerPlugin", "-info", info })
    {
        start.ArgumentList.Add(argument);
    }

    start.WorkingDirectory = folder;
    return start;
}

// Images are printed as their kind and name: SVG as its text, PNG as its tEXt title (the
// placeholders carry their file name) or else a hash of its bytes.
static JsonNode? Shorten(JsonNode? node)
{
    switch (node)
    {
        case JsonObject o:
            var copy = new JsonObject();
            foreach (var (key, value) in o) copy[key] = Shorten(value);
            return copy;
        case JsonArray a:
            return new JsonArray(a.Select(Shorten).ToArray());
        case JsonValue v when v.TryGetValue(out string? s) && s.StartsWith("data:"):
            return JsonValue.Create(DescribeImage(s));
        default:
            return node?.DeepClone();
    }
}

static string DescribeImage(string dataUri)
{
    var comma = dataUri.IndexOf(',');
    var header = dataUri[..comma];
    var data = dataUri[(comma + 1)..];
    if (header.StartsWith("data:image/svg+xml"))
    {
        var svg = header.EndsWith(";base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(data)) : data;
        return "svg:" + string.Join(' ', svg.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));
    }

    var bytes = Convert.FromBase64String(data);
    return PngTitle(bytes) is { } title ? $"png:{title}" : $"png:sha256-{Convert.ToHexString(SHA256.HashData(bytes))[..12]} ({bytes.Length} bytes)";
}

static string? PngTitle(byte[] png)
{
    // Chunks follow the 8-byte signature: length (big-endian), type, data, CRC.
    for (var offset = 8; offset + 8 <= png.Length;)
    {
        var length = (png[offset] << 24) | (png[offset + 1] << 16) | (png[offset + 2] << 8) | png[offset + 3];
        var type = Encoding.ASCII.GetString(png, offset + 4, 4);
        if (type == "tEXt")
        {
            var text = Encoding.Latin1.GetString(png, offset + 8, length).Split('\0', 2);
            if (text.Length == 2 && text[0] == "Title") return text[1];
        }

        offset += 12 + length;
    }

    return null;
}
