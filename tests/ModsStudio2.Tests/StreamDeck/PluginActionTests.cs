/*
 * Drives the Stream Deck plug-in through PluginSession. Each test sends app events for one key,
 * changes the game telemetry with Game.Write, and waits for the image, feedback or settings
 * messages the plug-in sends back. KeyLog collects the simulated key presses from a log shared by
 * every test, so each key check takes a mark first and filters by key name. The collection
 * attribute groups this class with PluginRuleTests, so xUnit runs their tests one after another
 * against the single telemetry map that Game holds.
 */
using System.Text.Json.Nodes;

namespace ModsStudio2.Tests.StreamDeck;

/// <summary>
/// One job of each action family, from the Stream Deck app's events to the messages the plug-in
/// sends back and the keys it presses.
/// </summary>
[Collection("MimeDex map")]
public class PluginActionTests
{
    [Fact]
    public async Task StateKeyShowsTheTelemetryStateAndPressesItsKey()
    {
        await using var plugin = await PluginSession.StartAsync();
        // With lights off in the reset telemetry, the key's first image is LightsOff.
        await plugin.SendAsync("willAppear", "lights", "k1", """{"Keystroke":"numpad7"}""");
        await plugin.NextImageAsync("k1", "LightsOff");

        // Parking lights turn the image to LightsOn, and adding low beam turns it to LightsFull.
        // Each Write raises the timestamp so that the change is picked up.
        Game.Write("ParkingLights=True");
        await plugin.NextImageAsync("k1", "LightsOn");
        Game.Write("BeamLow=True");
        await plugin.NextImageAsync("k1", "LightsFull");

        // The mark is the log's current length, so only presses caused by the next event are
        // counted.
        var mark = KeyLog.Start();
        // On a state key, releasing the panel key sends a whole press of numpad7: down, then up.
        await plugin.SendAsync("keyUp", "lights", "k1", """{"Keystroke":"numpad7"}""");
        Assert.Equal(["KeyDown NUMPAD7", "KeyUp NUMPAD7"], KeyLog.Since(mark, 2, "NUMPAD7"));
    }

    [Fact]
    public async Task DualKeyHoldsItsKeyWhileThePanelKeyIsDown()
    {
        await using var plugin = await PluginSession.StartAsync();
        await plugin.SendAsync("willAppear", "horn", "k2", """{"Keystroke":"numpad8","Horn":"d"}""");
        await plugin.NextImageAsync("k2", "HornDouble");

        var mark = KeyLog.Start();
        // For the horn key, keyDown presses the key and holds it until keyUp releases it.
        await plugin.SendAsync("keyDown", "horn", "k2");
        Assert.Equal(["KeyDown NUMPAD8"], KeyLog.Since(mark, 1, "NUMPAD8"));
        await plugin.SendAsync("keyUp", "horn", "k2");
        Assert.Equal(["KeyDown NUMPAD8", "KeyUp NUMPAD8"], KeyLog.Since(mark, 2, "NUMPAD8"));
    }

    [Fact]
    public async Task CycleKeySwitchesModeSavesItAndLocksTheProMode()
    {
        await using var plugin = await PluginSession.StartAsync();
        await plugin.SendAsync("willAppear", "fuel", "k3", """{"DefaultMode":"level","Keystroke":"numpaddecimal"}""");
        await plugin.NextImageAsync("k3", "FuelLevelBase");

        var mark = KeyLog.Start();
        // On a cycle key, keyUp moves the fuel key from level to consumption. That mode shows
        // ProFeature and is saved through setSettings, and no key is pressed. A count of 0 makes
        // Since wait 300 ms and return whatever arrived.
        await plugin.SendAsync("keyUp", "fuel", "k3", """{"DefaultMode":"level","Keystroke":"numpaddecimal"}""");
        await plugin.NextImageAsync("k3", "ProFeature");
        var saved = await plugin.NextAsync("setSettings", "k3");
        Assert.Equal("consumption", (string)saved["payload"]["settingsModel"]["DefaultMode"]);
        Assert.Empty(KeyLog.Since(mark, 0, "DECIMAL"));
    }

    [Fact]
    public async Task MoneyKeyShowsAFineThenTheInfoIconAgain()
    {
        await using var plugin = await PluginSession.StartAsync();
        await plugin.SendAsync("willAppear", "money", "k4");
        await plugin.NextImageAsync("k4", "MoneyInfo");

        // A fine shows MoneyFineSpeed with -300. Only later does the key go back to MoneyInfo,
        // hence the longer 8000 ms timeout.
        Game.Write("FinedAmount=300 FinedOffence=Speeding Fined=True");
        var fine = await plugin.NextImageAsync("k4", "MoneyFineSpeed");
        Assert.Contains(">-300<", fine);
        await plugin.NextImageAsync("k4", "MoneyInfo", timeoutMs: 8000);
    }

    [Fact]
    public async Task DialSendsOneTapPerTurnAndPressesOnTouch()
    {
        await using var plugin = await PluginSession.StartAsync();
        const string settings = """{"DialRotateLeft":"numpadsubtract","DialRotateRight":"numpadadd","DialPress":"numpad5","ScreenMode":"default"}""";
        // The Encoder controller member marks this as a dial, so the plug-in answers with
        // setFeedback carrying an SVG titled CruiseBig, not with setImage.
        await plugin.SendAsync("willAppear", "cruise", "d1", settings, new JsonObject { ["controller"] = "Encoder" });
        var feedback = await plugin.NextAsync("setFeedback", "d1");
        Assert.Contains("<title>CruiseBig</title>", Svg(feedback));

        var mark = KeyLog.Start();
        // Two ticks to the right give a single ADD press, as the test name says. -1 tick then
        // gives SUBTRACT, and a touch tap gives NUMPAD5, in that order.
        await plugin.SendAsync("dialRotate", "cruise", "d1", settings, new JsonObject { ["ticks"] = 2 });
        Assert.Equal(["KeyDown ADD", "KeyUp ADD"], KeyLog.Since(mark, 2, "ADD", "SUBTRACT", "NUMPAD5"));
        await plugin.SendAsync("dialRotate", "cruise", "d1", settings, new JsonObject { ["ticks"] = -1 });
        await plugin.SendAsync("touchTap", "cruise", "d1", settings);
        Assert.Equal(["KeyDown ADD", "KeyUp ADD", "KeyDown SUBTRACT", "KeyUp SUBTRACT", "KeyDown NUMPAD5", "KeyUp NUMPAD5"], KeyLog.Since(mark, 6, "ADD", "SUBTRACT", "NUMPAD5"));

        Game.Write("CruiseControl=True CruiseControlSpeed=25");
        // With cruise control on at speed 25, the test waits for a feedback whose SVG contains the
        // colour #FF7F27, skipping earlier feedback.
        await plugin.NextAsync("setFeedback", "d1", m => Svg(m).Contains("#FF7F27"));
    }

    /// <summary>
    /// The helper cuts the base64 data-URI prefix off the full-canvas payload and decodes the
    /// remainder to SVG text.
    /// </summary>
    private static string Svg(JsonObject feedback) =>
        System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(((string)feedback["payload"]["full-canvas"])["data:image/svg+xml;base64,".Length..]));
}
