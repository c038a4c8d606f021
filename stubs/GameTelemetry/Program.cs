// Stand-in for the truck game with its telemetry plug-in: writes MimeDex's TelemetryLayout into the
// telemetry shared memory that ScsSdkTelemetry reads (the named map Local\MS2Telemetry on Windows,
// elsewhere the file that MIMEDEX_MAP_FILE names, by default MS2Telemetry in the temp folder).
// Usage: GameTelemetry [--interval ms] [name=value ...]
// Each line of standard input then writes one snapshot: "name=value ..." (names are TelemetryLayout's
// fields in any case, trailerN.field a field of trailer slot N), or "sleep ms". While the SDK is active
// and the game not paused the timestamp advances on every write and every interval, as the game does
// each frame. End of input ends the game: the last snapshot says the SDK is inactive.
using System.Globalization;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using System.Runtime.CompilerServices;
using MimeDex;
using MimeDex.Models;

const string map = "Local\\MS2Telemetry";
var interval = 50;
var assignments = new List<string>();
for (var i = 0; i < args.Length; i++)
{
    if (args[i] == "--interval")
        interval = Int32.Parse(args[++i]);
    else
        assignments.Add(args[i]);
}

var layout = new TelemetryLayout { SdkActive = true, Game = ScsGame.Ets2, FuelCapacity = 400, FuelWarningFactor = 0.15f, RetarderStepCount = 3 };
var size = Unsafe.SizeOf<TelemetryLayout>();
MemoryMappedFile file;
if (OperatingSystem.IsWindows())
{
    file = MemoryMappedFile.CreateOrOpen(map, size);
}
else
{
    var stream = new FileStream(SharedMemory.MapFilePath(map), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
    stream.SetLength(size);
    file = MemoryMappedFile.CreateFromFile(stream, null, size, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, false);
}
using var view = file.CreateViewAccessor(0, size);
var gate = new object();

void Write()
{
    lock (gate)
    {
        if (layout.SdkActive && !layout.Paused)
            layout.Timestamp++;
        view.Write(0, ref layout);
    }
}

void Set(string assignment)
{
    var parts = assignment.Split('=', 2);
    var name = parts[0];
    var dot = name.IndexOf('.');
    var slot = dot > 0 && name.StartsWith("trailer", StringComparison.OrdinalIgnoreCase) ? Int32.Parse(name[7..dot]) : -1;
    object target = slot < 0 ? layout : layout.Trailers[slot];
    var field = target.GetType().GetField(slot < 0 ? name : name[(dot + 1)..], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
        ?? throw new ArgumentException($"no such value: {name}");
    var text = parts.Length > 1 ? parts[1] : "1";
    field.SetValue(target, field.FieldType == typeof(bool) ? text is "1" or "true" or "on"
        : field.FieldType.IsEnum ? Enum.Parse(field.FieldType, text, true)
        : Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
    if (slot < 0)
        layout = (TelemetryLayout)target;
    else
        layout.Trailers[slot] = (TrailerLayout)target;
}

void Apply(IEnumerable<string> values)
{
    lock (gate)
    {
        foreach (var value in values)
        {
            try
            {
                Set(value);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{value}: {e.Message}");
            }
        }
        Write();
        Console.WriteLine($"t={layout.Timestamp} {String.Join(' ', values)}");
    }
}

Apply(assignments);
var ticker = interval > 0 ? new Timer(_ => Write(), null, interval, interval) : null;
string? line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (words.Length == 2 && words[0] == "sleep")
        Thread.Sleep(Int32.Parse(words[1]));
    else if (words.Length > 0 && !words[0].StartsWith('#'))
        Apply(words);
}
ticker?.Dispose();
Apply(["sdkactive=0"]);
return 0;
