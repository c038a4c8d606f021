/*
 * Checks three rules of the plug-in. They are which image a fuel key shows first for given
 * settings, how key names map to virtual-key codes, and which mode a cycle key saves after one
 * press. The async cases start a fresh PluginSession and read its replies, and the key-name case
 * calls Keypress directly.
 */
using VelmeTec.Logic;
using WindowsInput.Native;

namespace ModsStudio2.Tests.StreamDeck;

/// <summary>
/// The rules the plug-in's jobs rest on: key settings, key names and the order of cycle modes.
/// </summary>
[Collection("MimeDex map")]
public class PluginRuleTests
{
    [Theory]
    [InlineData("""{"defaultMode":"range","preferImperial":"imperial"}""", "FuelRange")]
    [InlineData("{}", "FuelLevelBase")]
    [InlineData("""{"DefaultMode":"consumption"}""", "ProFeature")]
    public async Task KeySettingsPickTheFirstImage(string settingsModel, string image)
    {
        await using var plugin = await PluginSession.StartAsync();
        await plugin.SendAsync("willAppear", "fuel", "k1", settingsModel);
        await plugin.NextImageAsync("k1", image);
    }

    [Theory]
    [InlineData("PageUp", VirtualKeyCode.PRIOR)]
    [InlineData("numpadenter", VirtualKeyCode.RETURN)]
    [InlineData("f13", (VirtualKeyCode)0)]
    [InlineData("", (VirtualKeyCode)0)]
    public void KeyNamesGiveTheirKeyCodes(string name, VirtualKeyCode expected)
    {
        Assert.Equal(expected, Keypress.GetKeyCodeFromString(name));
    }

    [Theory]
    [InlineData("fuel", """{"DefaultMode":"consumption"}""", "DefaultMode", "range")]
    [InlineData("fuel", """{"DefaultMode":"range"}""", "DefaultMode", "level")]
    [InlineData("damage", """{"DefaultMode":"trailer"}""", "DefaultMode", "cargo")]
    [InlineData("trip", """{"DefaultMode":"distance"}""", "DefaultMode", "time")]
    [InlineData("clock", """{"DefaultMode":"game"}""", "DefaultMode", "irl")]
    [InlineData("speedlimit", """{"PreferImperial":"auto"}""", "PreferImperial", "imperial")]
    public async Task CycleKeysStepToTheNextMode(string action, string settingsModel, string setting, string next)
    {
        await using var plugin = await PluginSession.StartAsync();
        await plugin.SendAsync("willAppear", action, "k1", settingsModel);
        // Waiting for the first image makes sure the key has appeared before the press is sent.
        await plugin.NextAsync("setImage", "k1");
        await plugin.SendAsync("keyUp", action, "k1", settingsModel);
        var saved = await plugin.NextAsync("setSettings", "k1");
        Assert.Equal(next, (string)saved["payload"]["settingsModel"][setting]);
    }
}
