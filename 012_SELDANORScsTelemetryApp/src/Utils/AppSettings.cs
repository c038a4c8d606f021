/*
 * Stores user settings as a flat string dictionary persisted to settings.json under the app data
 * root, with typed properties layered on top. Getters convert the stored string to the property's
 * type and fall back to a per-property default when the key is absent or cannot be converted.
 * Setters store the invariant-culture string form, then save the whole file and raise Changed, but
 * only when that string actually differs. The file is read once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using Microsoft.Extensions.Logging;

namespace SELDANOR.ScsTelemetryApp.Utils;

public sealed class AppSettings
{
    private static readonly ILogger Logger = AppLogging.CreateLogger("Settings");

    private static readonly string s_telemetryProcessingEnabledKey = "TelemetryProcessingEnabled";
    private static readonly string s_streamDeckForwardingEnabledKey = "StreamDeckForwardingEnabled";
    private static readonly string s_streamDeckWsPortKey = "StreamDeckWsPort";
    private static readonly string s_startWithWindowsKey = "StartWithWindows";
    private static readonly string s_minimizeToTrayKey = "MinimizeToTray";
    private static readonly string s_updateBehaviorKey = "UpdateBehavior";
    private static readonly string s_updateTrackKey = "UpdateTrack";
    private static readonly string s_updateFeedUrlKey = "UpdateFeedUrl";
    private static readonly string s_colorSchemeKey = "ColorScheme";
    /// <summary>
    /// Default port returned when no valid StreamDeckWsPort value is stored.
    /// </summary>
    private const int c_defaultStreamDeckWsPort = 27831;

    private readonly string _settingsPath;
    /// <summary>
    /// Raw values. The ordinal comparer makes keys case-sensitive, so a key in the file must match
    /// exactly.
    /// </summary>
    private readonly Dictionary<string, string> _values = new(StringComparer.Ordinal);

    /// <summary>
    /// Raised synchronously on the setter's thread after each stored change, even when the save
    /// failed.
    /// </summary>
    public event Action? Changed;

    public AppSettings()
    {
        var root = Filesystem.AppDataRoot;
        Directory.CreateDirectory(root);
        _settingsPath = Path.Combine(root, "settings.json");
        LoadFromDisk();
    }

    public bool TelemetryProcessingEnabled
    {
        get => Get(s_telemetryProcessingEnabledKey, false);
        set => Set(s_telemetryProcessingEnabledKey, value);
    }

    public bool StreamDeckForwardingEnabled
    {
        get => Get(s_streamDeckForwardingEnabledKey, false);
        set => Set(s_streamDeckForwardingEnabledKey, value);
    }

    public int StreamDeckWsPort
    {
        get => Get(s_streamDeckWsPortKey, c_defaultStreamDeckWsPort);
        set => Set(s_streamDeckWsPortKey, value);
    }

    public bool StartWithWindows
    {
        get => Get(s_startWithWindowsKey, true);
        set => Set(s_startWithWindowsKey, value);
    }

    public bool MinimizeToTray
    {
        get => Get(s_minimizeToTrayKey, true);
        set => Set(s_minimizeToTrayKey, value);
    }

    public string UpdateBehavior
    {
        get => Get(s_updateBehaviorKey, "Auto");
        set => Set(s_updateBehaviorKey, value);
    }

    public string UpdateTrack
    {
        get => Get(s_updateTrackKey, "Regular");
        set => Set(s_updateTrackKey, value);
    }

    public string UpdateFeedUrl
    {
        get => Get(s_updateFeedUrlKey, "https://updates.example/app-packages/");
        set => Set(s_updateFeedUrlKey, value);
    }

    public string ColorScheme
    {
        get => Get(s_colorSchemeKey, "Auto");
        set => Set(s_colorSchemeKey, value);
    }

    /// <summary>
    /// Example: stored "True" converts to true for bool and "8080" to 8080 for int. "abc" for int
    /// throws inside ChangeType and yields the default, and so does a null stored value.
    /// </summary>
    private T Get<T>(string key, T defaultValue)
    {
        if (_values.TryGetValue(key, out var raw))
        {
            try
            {
                var value = Convert.ChangeType(raw, typeof(T), CultureInfo.InvariantCulture);
                if (value is T typed)
                    return typed;
            }
            catch
            {
                return defaultValue;
            }
        }

        return defaultValue;
    }

    private void Set<T>(string key, T value)
    {
        // Invariant culture keeps numbers and bools readable by Get. A null value is stored as an
        // empty string.
        var raw = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        // Unchanged values return early, so no disk write, log entry or Changed event occurs.
        if (_values.TryGetValue(key, out var existing) && existing == raw)
            return;

        _values[key] = raw;
        Logger.LogInformation("Setting updated: {Key}={Value}", key, raw);
        SaveToDisk();
        Changed?.Invoke();
    }

    private void LoadFromDisk()
    {
        // With no file, the dictionary stays empty and every property returns its default.
        if (!File.Exists(_settingsPath))
            return;

        try
        {
            var json = File.ReadAllText(_settingsPath);
            var data = JsonSerializer.Deserialize<Dictionary<string, string>>(json);
            if (data == null)
                return;

            // Values are replaced only after a successful, non-null parse; a JSON literal null
            // leaves them untouched.
            _values.Clear();
            foreach (var kvp in data)
            {
                _values[kvp.Key] = kvp.Value;
            }
            Logger.LogInformation("Settings loaded from {Path}.", _settingsPath);
        }
        catch (Exception ex)
        {
            // Unreadable or malformed JSON drops every setting to its default, and the file is
            // overwritten by the next saved change.
            _values.Clear();
            Logger.LogError(ex, "Failed to load settings from {Path}.", _settingsPath);
        }
    }

    private void SaveToDisk()
    {
        try
        {
            var json = JsonSerializer.Serialize(_values);
            File.WriteAllText(_settingsPath, json);
            Logger.LogInformation("Settings saved to {Path}.", _settingsPath);
        }
        catch (Exception ex)
        {
            // A failed save is only logged, and the in-memory value stays updated.
            Logger.LogError(ex, "Failed to save settings to {Path}.", _settingsPath);
        }
    }
}
