/*
 * Launches the telemetry app's shared services once per process against a private data folder. It
 * then checks the Stream Deck WebSocket forwarder, the telemetry processors, palettes, saved
 * settings and the startup update check. Every test awaits s_launch, so all tests share the same
 * AppServices state and the Game map. Each test therefore sets up again what it relies on, as
 * ConnectAsync does for forwarding. ReceiveAsync reads whole messages and skips those of other
 * types, so most tests wait for a kind of message rather than rely on order.
 */
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using MimeDex.Models;
using ModsStudio2.Tests.StreamDeck;
using SELDANOR.ScsTelemetryApp;
using SELDANOR.ScsTelemetryApp.Telemetry.Processors;
using SELDANOR.ScsTelemetryApp.Utils;

namespace ModsStudio2.Tests.TelemetryApp;

/// <summary>
/// Starts the telemetry app's services as App.OnLaunched does, plays the game through the
/// telemetry map (Game) and talks to the Stream Deck forwarder as the plug-in does, over a
/// WebSocket. The app data folder is the tests' own; the licence is not activated.
/// </summary>
[Collection("MimeDex map")]
public sealed class TelemetryAppTests
{
    /// <summary>
    /// One data folder per test process, shared by every test in this class.
    /// </summary>
    private static readonly string s_root = Path.Combine(Path.GetTempPath(), "telemetryapp-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Lazy makes the launch run once; each test awaits the same task and so shares the state it
    /// sets up.
    /// </summary>
    private static readonly Lazy<Task> s_launch = new(LaunchAsync);

    static TelemetryAppTests()
    {
        // The app data root is read once per process.
        var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        // The variable is set only long enough for AppDataRoot to be read and is then restored.
        // The rest of the process keeps its environment, while the app keeps the test folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(s_root).FullName);
        _ = Filesystem.AppDataRoot;
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
    }

    /// <summary>
    /// The steps of App.OnLaunched after the admin command line, with telemetry processing and
    /// forwarding switched on as the Telemetry and Stream Deck pages do.
    /// </summary>
    private static async Task LaunchAsync()
    {
        Game.Reset();
        await AppServices.License.InitializeAsync();
        AppServices.Settings.TelemetryProcessingEnabled = true;
        AppServices.Settings.StreamDeckForwardingEnabled = true;
        // Processing is initialized last, after the settings that switch it on.
        AppServices.TelemetryProcessing.Initialize();
    }

    private static async Task<ClientWebSocket> ConnectAsync()
    {
        await s_launch.Value;
        // Forwarding is switched back on for every connection because a test can turn it off; the
        // Ensure call then brings the forwarder in line with that setting.
        AppServices.Settings.StreamDeckForwardingEnabled = true;
        await AppServices.EnsureStreamDeckForwarderStateAsync();
        var ws = new ClientWebSocket();
        await ws.ConnectAsync(new Uri($"ws://127.0.0.1:{AppServices.StreamDeckForwarder.Port}/"), CancellationToken.None);
        return ws;
    }

    [Fact]
    public async Task AConnectingClientGetsHelloPaletteRenderModeAndTheLastSnapshotOfEachTopic()
    {
        await s_launch.Value;
        // The first frame of the game replays every state but money, which comes only with a
        // payment.
        Assert.True(SpinWait.SpinUntil(() => AppServices.TelemetryProcessors.All(p => p is MoneyProcessor || p.GetLastSnapshot() is not null), 5000));
        // Money is included only if a payment has produced a snapshot, so the expected topics come
        // from the processors themselves rather than from a fixed list.
        var expected = AppServices.TelemetryProcessors.Select(p => p.GetLastSnapshot()?.Type).Where(t => t is not null).ToHashSet();
        using var ws = await ConnectAsync();

        // The very first message must be the hello. The palette and render mode are then found by
        // type: the default palette, and no pro because no licence is active.
        Assert.Equal("telemetry-app", (await ReceiveAsync(ws)).GetProperty("source").GetString());
        Assert.Equal("#d8d8d8", (await ReceiveAsync(ws, "paletteChanged")).GetProperty("data").GetProperty("defaultOff").GetString());
        Assert.False((await ReceiveAsync(ws, "renderModeChanged")).GetProperty("data").GetProperty("hasPro").GetBoolean());
        var topics = new HashSet<string>();
        // Exactly one message is read per expected topic, and each must carry a ts. A missing or
        // repeated topic leaves the two sets unequal.
        for (var i = 0; i < expected.Count; i++)
        {
            var snapshot = await ReceiveAsync(ws);
            Assert.True(snapshot.TryGetProperty("ts", out _));
            topics.Add(snapshot.GetProperty("type").GetString());
        }
        Assert.Equal(expected, topics);
    }

    /// <summary>
    /// Each row changes the game for one processor, from the value's zero; its message carries the
    /// new value, and the field only a pro licence gets is null or left out.
    /// </summary>
    [Theory]
    [InlineData("AuxFront=Full", "auxLightsStateChanged", "AuxFront", "2", null)]
    [InlineData("Beacon=true", "beaconStateChanged", "BeaconOn", "true", null)]
    [InlineData("BlinkerRightOn=true", "blinkerStateChanged", "Right", "true", null)]
    [InlineData("GameTime=600", "clockStateChanged", "GameTime", "\"0001-01-01T10:00:00.0000000\"", "AnalogAnglesGame")]
    [InlineData("CruiseControl=true CruiseControlSpeed=25", "cruiseControlStateChanged", "SpeedKph", "90", null)]
    [InlineData("CabinDamage=0.5", "damageStateChanged", "TruckDamage", "10", "TrailerDamage")]
    [InlineData("DifferentialLock=true", "differentialStateChanged", "DifferentialLockOn", "true", "SpeedWarning")]
    [InlineData("EngineEnabled=true", "engineStateChanged", "EngineOn", "true", null)]
    [InlineData("MotorBrake=true", "engineBrakeStateChanged", "EngineBrakeOn", "true", null)]
    [InlineData("FuelAmount=100", "fuelStateChanged", "FuelPercent", "25", "FuelConsumption")]
    [InlineData("Gear=3", "gearboxStateChanged", "Gear", "3", "Outline")]
    [InlineData("BeamLow=true", "lightsStateChanged", "BeamLowOn", "true", null)]
    [InlineData("Fined=true FinedAmount=300 FinedOffence=Speeding", "moneyStateChanged", "Amount", "300", "Extended")]
    [InlineData("Odometer=1234.5", "odometerStateChanged", "OdometerKm", "1234.5", null)]
    [InlineData("ParkingBrake=true", "parkingStateChanged", "ParkingBrakeOn", "true", null)]
    [InlineData("RetarderLevel=2", "retarderStateChanged", "CanDecrease", "true", "RetarderLevel")]
    [InlineData("NextRestStop=540", "sleepStateChanged", "MinutesLeft", "540", null)]
    [InlineData("Speed=25", "speedStateChanged", "SpeedKmh", "90", "GaugeAngle")]
    [InlineData("SpeedLimit=25", "speedLimitStateChanged", "SpeedLimitKmh", "90", "Speeding")]
    [InlineData("NavigationDistance=12500", "tripStateChanged", "RemainingDistanceKm", "13", null)]
    [InlineData("LiftAxleIndicator=true", "wheelLiftStateChanged", "TruckAxleLifted", "true", null)]
    [InlineData("Wipers=true", "wipersStateChanged", "WipersState", "1", null)]
    public async Task ATelemetryChangeArrivesAsItsStateMessage(string values, string type, string field, string value, string proField)
    {
        using var ws = await ConnectAsync();
        // Each named field is first written as its type's default, so "CruiseControl=true
        // CruiseControlSpeed=25" becomes "CruiseControl=False CruiseControlSpeed=0". The real
        // values are then a change, whatever an earlier test left in the map.
        Game.Write(string.Join(' ', values.Split(' ').Select(v => v.Split('=')[0]).Select(n => n + "=" + Activator.CreateInstance(typeof(TelemetryLayout).GetField(n).FieldType))));
        // The pause gives the zero state time to be published before the new values are written.
        Thread.Sleep(300);
        Game.Write(values);

        JsonElement data;
        // Earlier messages of this type, such as the zero state, are skipped until the field's raw
        // JSON equals the expected text. That is why booleans are lowercase and the date is
        // quoted.
        do
        {
            data = (await ReceiveAsync(ws, type)).GetProperty("data");
        }
        while (data.GetProperty(field).GetRawText() != value);
        if (proField is not null)
        {
            Assert.True(!data.TryGetProperty(proField, out var pro) || pro.ValueKind == JsonValueKind.Null, proField);
        }
    }

    [Fact]
    public async Task PingGetsPongAndKeyMessagesPressTheKey()
    {
        // The key log is marked first, so only keys sent from here on are checked.
        var mark = KeyLog.Start();
        using var ws = await ConnectAsync();
        await SendAsync(ws, """{"type":"keypress","keystroke":"numpad5","modifier":"shift"}""");
        await SendAsync(ws, """{"type":"keyEvent","kind":"down","keystroke":"pagedown"}""");
        await SendAsync(ws, """{"type":"keyEvent","kind":"up","keystroke":"pagedown"}""");
        await SendAsync(ws, """{"type":"ping"}""");
        // The pong reply is awaited before the key log is read.
        await ReceiveAsync(ws, "pong");

        // The modifier wraps the keypress (shift down, key down, key up, shift up), and pagedown
        // is pressed as the Windows virtual key NEXT.
        Assert.Equal(["KeyDown SHIFT", "KeyDown NUMPAD5", "KeyUp NUMPAD5", "KeyUp SHIFT", "KeyDown NEXT", "KeyUp NEXT"], KeyLog.Since(mark, 6, "SHIFT", "NUMPAD5", "NEXT"));
    }

    [Fact]
    public async Task ATakenPortFallsBackWritesThePortFileAndStoppingDeletesIt()
    {
        await s_launch.Value;
        var portFile = Path.Combine(Filesystem.AppDataRoot, "StreamDeck", "streamdeck.port.txt");
        // Port 0 lets the OS pick a free port, and the listener keeps it taken while the setting
        // points the forwarder at it.
        using var taken = new TcpListener(IPAddress.Loopback, 0);
        taken.Start();
        var port = ((IPEndPoint)taken.LocalEndpoint).Port;
        AppServices.Settings.StreamDeckWsPort = port;

        var result = await AppServices.EnsureStreamDeckForwarderStateAsync();

        // The forwarder must fall back to another port, store it as the setting and write it to
        // the port file.
        Assert.True(result.PortFallbackOccurred);
        Assert.NotEqual(port, AppServices.StreamDeckForwarder.Port);
        Assert.Equal(AppServices.StreamDeckForwarder.Port, AppServices.Settings.StreamDeckWsPort);
        Assert.Equal(AppServices.StreamDeckForwarder.Port.ToString(), File.ReadAllText(portFile));

        // This leaves forwarding off for later tests, and ConnectAsync switches it back on.
        AppServices.Settings.StreamDeckForwardingEnabled = false;
        await AppServices.EnsureStreamDeckForwarderStateAsync();
        Assert.False(AppServices.StreamDeckForwarder.IsRunning);
        Assert.False(File.Exists(portFile));
    }

    [Fact]
    public async Task WithoutProASavedPaletteIsNotListedNorAppliedAndTheDefaultIsSent()
    {
        await s_launch.Value;
        var palettes = AppServices.StreamDeckPaletteService;
        var id = await palettes.CreateNewPaletteAsync("Night");
        var night = palettes.Default;
        // The saved palette differs from the default only in DefaultOff, so receiving the
        // default's #d8d8d8 shows the saved one was not applied.
        Assert.True(await palettes.SavePaletteAsync(id, "Night", new() { DefaultOff = "#000000", ActiveGreen = night.ActiveGreen, ActiveRed = night.ActiveRed,
            ActiveYellow = night.ActiveYellow, ActiveBlue = night.ActiveBlue, ActiveDarkBlue = night.ActiveDarkBlue, ActiveOrange = night.ActiveOrange }));

        using var ws = await ConnectAsync();

        Assert.Equal("#d8d8d8", (await ReceiveAsync(ws, "paletteChanged")).GetProperty("data").GetProperty("defaultOff").GetString());
        Assert.Equal("default", palettes.SelectedPaletteId);
        // The descriptors are asked for at the current tier, which with no licence lists only the
        // default.
        Assert.Equal(["default"], (await palettes.GetDescriptorsAsync(AppServices.License.HasProTier())).Select(d => d.Id));
    }

    [Fact]
    public async Task SettingsAreSavedAndReadBack()
    {
        await s_launch.Value;
        AppServices.Settings.UpdateBehavior = "Notify";
        AppServices.Settings.ColorScheme = "Dark";
        AppServices.Settings.MinimizeToTray = false;

        // A new AppSettings reads from disk, so the values set above must already be saved.
        // TelemetryProcessingEnabled reads true because the launch set it.
        var read = new AppSettings();

        Assert.Equal(("Notify", "Dark", false, true), (read.UpdateBehavior, read.ColorScheme, read.MinimizeToTray, read.TelemetryProcessingEnabled));
    }

    /// <summary>
    /// "Ask before installing" is stored as Notify; on startup it checks with a prompt. The feed
    /// points at this machine, and an app that was not installed refuses before asking it.
    /// </summary>
    [Theory]
    [InlineData("Notify", "Prompted update check on startup.")]
    [InlineData("Auto", "Auto update check on startup.")]
    public async Task TheStoredUpdateBehaviourChoosesTheStartupCheck(string behaviour, string logged)
    {
        await s_launch.Value;
        // As the App constructor does, before any update call.
        Velopack.VelopackApp.Build().Run();
        AppServices.Settings.UpdateFeedUrl = "http://127.0.0.1:9/";
        AppServices.Settings.UpdateBehavior = behaviour;

        await AppServices.Updates.HandleStartupAsync();

        // The last log file is read, and its last startup-check line from the Updates source must
        // end with the expected message.
        var log = Directory.GetFiles(AppLogging.LogFolder).Select(f => File.ReadAllText(f)).Last();
        Assert.EndsWith(logged, log.Split('\n').Last(l => l.Contains(" Updates - ") && l.Contains("check on startup")).TrimEnd());
    }

    /// <summary>
    /// A value that does not convert reads as its default; a number instead of a string makes the
    /// whole file unreadable, so every setting reads as its default.
    /// </summary>
    [Theory]
    [InlineData("""{"StreamDeckWsPort":"abc","UpdateTrack":"Early"}""", "Early")]
    [InlineData("""{"StreamDeckWsPort":5,"UpdateTrack":"Early"}""", "Regular")]
    public async Task SettingsThatDoNotReadGiveTheDefaults(string json, string track)
    {
        await s_launch.Value;
        // The real settings file is kept and written back in finally, so later tests read their
        // own saved settings again.
        var path = Path.Combine(Filesystem.AppDataRoot, "settings.json");
        var saved = File.ReadAllText(path);
        File.WriteAllText(path, json);
        try
        {
            var read = new AppSettings();
            // Expected defaults are port 27831, processing and forwarding off, start with Windows
            // on, and Auto for both update behaviour and colour scheme. Only UpdateTrack shows
            // whether the rest of the file was read.
            Assert.Equal((27831, false, false, true, "Auto", "Auto", track),
                (read.StreamDeckWsPort, read.TelemetryProcessingEnabled, read.StreamDeckForwardingEnabled, read.StartWithWindows, read.UpdateBehavior, read.ColorScheme, read.UpdateTrack));
        }
        finally
        {
            File.WriteAllText(path, saved);
        }
    }

    private static Task SendAsync(ClientWebSocket ws, string json)
        => ws.SendAsync(Encoding.UTF8.GetBytes(json), WebSocketMessageType.Text, true, CancellationToken.None);

    /// <summary>
    /// The next message, or with a type the next message of that type; fails after ten seconds.
    /// </summary>
    private static async Task<JsonElement> ReceiveAsync(ClientWebSocket ws, string type = null)
    {
        // One ten-second budget covers the whole call, including messages skipped for being of
        // another type.
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        var buffer = new byte[64 * 1024];
        while (true)
        {
            var count = 0;
            ValueWebSocketReceiveResult result;
            // A message can arrive in several frames; each one is appended at offset count until
            // EndOfMessage.
            do
            {
                result = await ws.ReceiveAsync(buffer.AsMemory(count), timeout.Token);
                count += result.Count;
            }
            while (!result.EndOfMessage);
            var message = JsonDocument.Parse(buffer.AsMemory(0, count)).RootElement;
            // Messages of other types are dropped, not queued, so a later call cannot see them.
            if (type is null || message.GetProperty("type").GetString() == type)
                return message;
        }
    }
}
