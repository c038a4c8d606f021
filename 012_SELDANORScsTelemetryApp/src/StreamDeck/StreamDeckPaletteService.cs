/*
 * Manages the button color palette: a built-in default, user palettes stored as JSON files in a
 * Palettes folder under the app data root, and a selected palette id persisted in a small settings
 * file. Ids are either "default" or "file:" followed by a file name. ApplySelectionAsync turns the
 * stored id into Current, holding non-Pro users to the default, and SetCurrent raises
 * PaletteChanged only when a color actually differs. Create, rename and delete operate on the
 * files, and create and rename also store the resulting id as the selection.
 * CreatePaletteChangedMessage builds the object sent to clients for the current or a given
 * palette.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SELDANOR.ScsTelemetryApp.Utils;

namespace SELDANOR.ScsTelemetryApp.StreamDeck
{
    public sealed class StreamDeckPaletteService
    {
        private static readonly ILogger Logger =
            AppLogging.CreateLogger("StreamDeckPalette");

        /// <summary>
        /// Key under which the selected id is kept in _settings, which is serialized whole as one
        /// JSON object into the settings file.
        /// </summary>
        private const string SelectedPaletteIdKey = "StreamDeckSelectedPaletteId";
        private const string PalettesFolderName = "Palettes";

        private readonly string _settingsPath;
        private readonly string _palettesRoot;
        /// <summary>
        /// Keys compare ordinally, so they are case-sensitive.
        /// </summary>
        private readonly Dictionary<string, string> _settings = new(StringComparer.Ordinal);
        /// <summary>
        /// Case-insensitive binding lets a palette file spell properties as "DefaultOff" or
        /// "defaultoff" and still fill the lowercase model properties.
        /// </summary>
        private readonly JsonSerializerOptions _json = new()
        {
            PropertyNameCaseInsensitive = true
        };

        private IReadOnlyList<PaletteDescriptor> _cachedDescriptors = Array.Empty<PaletteDescriptor>();

        public event Action<StreamDeckPalette>? PaletteChanged;

        /// <summary>
        /// Single source of truth. This is the currently active palette.
        /// </summary>
        public StreamDeckPalette Current { get; private set; }

        /// <summary>
        /// Factory default palette (hardcoded).
        /// </summary>
        public StreamDeckPalette Default { get; } = new()
        {
            DefaultOff = "#d8d8d8",
            ActiveGreen = "#02932c",
            ActiveRed = "#ed1e24",
            ActiveYellow = "#ffae2f",
            ActiveBlue = "#3ba0e4",
            ActiveDarkBlue = "#0f1bd2",
            ActiveOrange = "#ff7f27"
        };

        /// <summary>
        /// A missing, empty or whitespace stored value reads as "default", and assigning such a
        /// value stores "default". Every assignment rewrites the settings file immediately, even
        /// when the value is unchanged.
        /// </summary>
        public string SelectedPaletteId
        {
            get
            {
                if (_settings.TryGetValue(SelectedPaletteIdKey, out string? s) &&
                    !string.IsNullOrWhiteSpace(s))
                {
                    return s;
                }

                return "default";
            }
            set
            {
                var normalized = string.IsNullOrWhiteSpace(value) ? "default" : value;
                _settings[SelectedPaletteIdKey] = normalized;
                SaveSettings();
                Logger.LogInformation("Selected palette id set to {PaletteId}.", normalized);
            }
        }

        /// <summary>
        /// The folder is created and the saved selection loaded, but Current always starts as
        /// Default. The saved choice takes effect only once ApplySelectionAsync is called.
        /// </summary>
        public StreamDeckPaletteService()
        {
            string root = Path.Combine(Filesystem.AppDataRoot, "StreamDeck");
            Directory.CreateDirectory(root);

            _settingsPath = Path.Combine(root, "streamdeck.settings.json");
            _palettesRoot = Path.Combine(root, PalettesFolderName);

            LoadSettings();
            Current = Default;
        }

        public object CreatePaletteChangedMessage() => CreatePaletteChangedMessage(Current);

        /// <summary>
        /// Wraps the seven colors under "data" with type "paletteChanged". The property names are
        /// written by hand in camelCase to match what clients receive.
        /// </summary>
        public object CreatePaletteChangedMessage(StreamDeckPalette palette)
            => new
            {
                type = "paletteChanged",
                data = new
                {
                    defaultOff = palette.DefaultOff,
                    activeGreen = palette.ActiveGreen,
                    activeRed = palette.ActiveRed,
                    activeYellow = palette.ActiveYellow,
                    activeBlue = palette.ActiveBlue,
                    activeDarkBlue = palette.ActiveDarkBlue,
                    activeOrange = palette.ActiveOrange
                }
            };

        /// <summary>
        /// Descriptors used for the StreamDeck UI.
        /// - Non-Pro => only Default, and the service forces default.
        /// - Pro => Default + user palette json files.
        /// </summary>
        public async Task<IReadOnlyList<PaletteDescriptor>> GetDescriptorsAsync(
            bool isPro,
            CancellationToken ct = default)
        {
            // Non-Pro users get a one-item list holding only the default entry, and the palettes
            // folder is never touched.
            if (!isPro)
            {
                _cachedDescriptors = new[]
                {
                    new PaletteDescriptor
                    {
                        Id = "default",
                        DisplayName = "Default",
                        IsDefault = true
                    }
                };

                return _cachedDescriptors;
            }

            List<PaletteDescriptor> list = new()
            {
                new PaletteDescriptor
                {
                    Id = "default",
                    DisplayName = "Default",
                    IsDefault = true
                }
            };

            // Every .json file becomes an entry without its contents being read. A file with bad
            // colors is still listed and only fails later, in ApplySelectionAsync or
            // LoadPaletteAsync.
            string folder = await EnsureFolderAsync(ct);
            string[] files = Directory.GetFiles(folder, "*.json");

            foreach (string filePath in files)
            {
                string display = Path.GetFileNameWithoutExtension(filePath);
                // A file named just ".json" has an empty name without its extension and is
                // skipped.
                if (string.IsNullOrWhiteSpace(display))
                    continue;

                string fileName = Path.GetFileName(filePath);

                // The id keeps the extension while the display name drops it. For example,
                // "Night.json" gives Id "file:Night.json" and DisplayName "Night".
                list.Add(new PaletteDescriptor
                {
                    Id = "file:" + fileName,
                    DisplayName = display,
                    IsDefault = false,
                    FileName = fileName
                });
            }

            // Default first, then alphabetical for user palettes
            _cachedDescriptors = list
                .OrderBy(d => d.IsDefault ? 0 : 1)
                .ThenBy(d => d.DisplayName, StringComparer.OrdinalIgnoreCase)
                .ToArray();

            return _cachedDescriptors;
        }

        /// <summary>
        /// Applies the currently selected palette.
        /// - Non-Pro: forces default (and updates SelectedPaletteId to default).
        /// - Pro: applies selection from SelectedPaletteId.
        /// </summary>
        public async Task ApplySelectionAsync(
            bool isPro,
            CancellationToken ct = default)
        {
            // The persisted id is read once here. The fallbacks below assign through the setter,
            // so each reset to default is also saved to disk.
            string selected = SelectedPaletteId;

            if (!isPro)
            {
                // Persist forced-default selection so StreamDeck refresh never shows stale Pro choice.
                if (!string.Equals(selected, "default", StringComparison.Ordinal))
                {
                    SelectedPaletteId = "default";
                }

                SetCurrent(Default);
                Logger.LogInformation("Palette selection forced to default (non-Pro).");
                return;
            }

            if (string.Equals(selected, "default", StringComparison.Ordinal))
            {
                SetCurrent(Default);
                Logger.LogInformation("Palette selection set to default.");
                return;
            }

            // Ids without the "file:" prefix are taken as a bare file name, so "Night.json" and
            // "file:Night.json" load the same file.
            string fileName = selected.StartsWith("file:", StringComparison.Ordinal)
                ? selected.Substring("file:".Length)
                : selected;

            // An id of exactly "file:" leaves an empty name and is reset to default, just like a
            // missing file.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                SelectedPaletteId = "default";
                SetCurrent(Default);
                return;
            }

            // A missing file, a read or parse failure, or any invalid color all come back as null
            // here.
            var loaded = await TryLoadFromFileAsync(fileName, ct);
            if (loaded is null)
            {
                // The unusable id is replaced on disk so later calls do not retry it.
                SelectedPaletteId = "default";
                SetCurrent(Default);
                Logger.LogWarning("Palette file not found or invalid. Falling back to default.");
                return;
            }

            SetCurrent(loaded);
            Logger.LogInformation("Palette applied: {PaletteId}", selected);
        }

        /// <summary>
        /// Reads a palette by id without changing Current, the saved selection or checking Pro
        /// status. Null, whitespace or "default" ids return the built-in palette, while a bare
        /// "file:" or an unreadable file returns null.
        /// </summary>
        public async Task<StreamDeckPalette?> LoadPaletteAsync(string paletteId, CancellationToken ct = default)
        {
            if (string.IsNullOrWhiteSpace(paletteId) || paletteId == "default")
                return Default;

            string fileName = paletteId.StartsWith("file:", StringComparison.Ordinal)
                ? paletteId.Substring("file:".Length)
                : paletteId;

            if (string.IsNullOrWhiteSpace(fileName))
                return null;

            return await TryLoadFromFileAsync(fileName, ct);
        }

        /// <summary>
        /// Only overwrites an existing palette file, because GetPaletteFilePathAsync returns null
        /// when the file is missing; in that case nothing is created and false is returned. Colors
        /// are written as given, without normalization, and Current is not changed.
        /// </summary>
        public async Task<bool> SavePaletteAsync(string paletteId, string displayName, StreamDeckPalette palette, CancellationToken ct = default)
        {
            if (string.IsNullOrWhiteSpace(paletteId) || paletteId == "default")
                return false;

            string? path = await GetPaletteFilePathAsync(paletteId, ct);
            if (path == null)
                return false;

            var doc = new
            {
                name = displayName,
                version = 1,
                colors = new
                {
                    defaultOff = palette.DefaultOff,
                    activeGreen = palette.ActiveGreen,
                    activeRed = palette.ActiveRed,
                    activeYellow = palette.ActiveYellow,
                    activeBlue = palette.ActiveBlue,
                    activeDarkBlue = palette.ActiveDarkBlue,
                    activeOrange = palette.ActiveOrange
                }
            };

            string json = JsonSerializer.Serialize(doc);
            await File.WriteAllTextAsync(path, json, ct);
            Logger.LogInformation("Palette saved: {PaletteId} ({Name})", paletteId, displayName);
            return true;
        }

        private void SetCurrent(StreamDeckPalette palette)
        {
            // Skipping an equal palette keeps PaletteChanged from firing, for example when a user
            // file holds the same colors as Default.
            if (EqualsPalette(Current, palette))
                return;

            Current = palette;
            PaletteChanged?.Invoke(Current);
            Logger.LogInformation("Palette changed and broadcast queued.");
        }

        /// <summary>
        /// Compares the seven colors as exact ordinal strings, so "#FFF" and "#ffffff" count as
        /// different. Palettes loaded from files are normalized to lowercase six-digit form before
        /// they reach this comparison.
        /// </summary>
        private static bool EqualsPalette(StreamDeckPalette a, StreamDeckPalette b)
            => a.DefaultOff == b.DefaultOff &&
               a.ActiveGreen == b.ActiveGreen &&
               a.ActiveRed == b.ActiveRed &&
               a.ActiveYellow == b.ActiveYellow &&
               a.ActiveBlue == b.ActiveBlue &&
               a.ActiveDarkBlue == b.ActiveDarkBlue &&
               a.ActiveOrange == b.ActiveOrange;

        private async Task<string?> GetPaletteFilePathAsync(string paletteId, CancellationToken ct = default)
        {
            if (string.IsNullOrWhiteSpace(paletteId) || paletteId == "default")
                return null;

            string fileName = paletteId.StartsWith("file:", StringComparison.Ordinal)
                ? paletteId.Substring("file:".Length)
                : paletteId;

            // A name with a directory part, such as "../x.json" or "sub/x.json", differs from its
            // Path.GetFileName result and is rejected.
            if (string.IsNullOrWhiteSpace(fileName) ||
                !string.Equals(Path.GetFileName(fileName), fileName, StringComparison.Ordinal))
                return null;

            string folder = await EnsureFolderAsync(ct);
            // The file name must be a bare name, so it always resolves inside the palettes folder.
            string path = Path.Combine(folder, fileName);
            // Returns a path only for a file that exists, so rename, delete and save never act on
            // a missing palette.
            return File.Exists(path) ? path : null;
        }

        /// <summary>
        /// Completes synchronously despite returning a Task. It checks for cancellation, then
        /// creates the folder if needed; CreateDirectory does nothing when the folder already
        /// exists.
        /// </summary>
        private Task<string> EnsureFolderAsync(CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            Directory.CreateDirectory(_palettesRoot);
            return Task.FromResult(_palettesRoot);
        }

        private async Task<StreamDeckPalette?> TryLoadFromFileAsync(string fileName, CancellationToken ct)
        {
            string folder = await EnsureFolderAsync(ct);
            string path = Path.Combine(folder, fileName);

            if (!File.Exists(path))
                return null;

            string json;
            // Read failures such as access errors are reported as null. Because the catch is bare,
            // a cancellation during the read also returns null instead of throwing.
            try
            {
                json = await File.ReadAllTextAsync(path, ct);
            }
            catch
            {
                return null;
            }

            PaletteFileModel? model;
            try
            {
                model = JsonSerializer.Deserialize<PaletteFileModel>(json, _json);
            }
            catch
            {
                return null;
            }

            // The file's name and version are not checked; only the colors object decides whether
            // it loads.
            ColorsModel? colors = model?.colors;
            if (colors is null)
                return null;

            string? defaultOff = NormalizeColor(colors.defaultOff);
            string? activeGreen = NormalizeColor(colors.activeGreen);
            string? activeRed = NormalizeColor(colors.activeRed);
            string? activeYellow = NormalizeColor(colors.activeYellow);
            string? activeBlue = NormalizeColor(colors.activeBlue);
            string? activeDarkBlue = NormalizeColor(colors.activeDarkBlue);
            string? activeOrange = NormalizeColor(colors.activeOrange);

            // Validate ALL required colors
            if (defaultOff == null ||
                activeGreen == null ||
                activeRed == null ||
                activeYellow == null ||
                activeBlue == null ||
                activeDarkBlue == null ||
                activeOrange == null)
            {
                // A single missing or malformed color rejects the whole file, with no per-color
                // fallback to Default.
                return null;
            }

            return new StreamDeckPalette
            {
                DefaultOff = defaultOff,
                ActiveGreen = activeGreen,
                ActiveRed = activeRed,
                ActiveYellow = activeYellow,
                ActiveBlue = activeBlue,
                ActiveDarkBlue = activeDarkBlue,
                ActiveOrange = activeOrange
            };
        }

        /// <summary>
        /// After trimming, accepts only "#rrggbb" or the short "#rgb" form, in any letter case, and
        /// returns it in lowercase six-digit form. For example, "#AbC" becomes "#aabbcc" and "
        /// #12AB9F " becomes "#12ab9f". Color names, other lengths, or a missing "#" give null.
        /// </summary>
        private static string? NormalizeColor(string? value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;

            string trimmed = value.Trim();

            if (trimmed.Length == 7 &&
                trimmed[0] == '#' &&
                IsHex(trimmed[1]) && IsHex(trimmed[2]) && IsHex(trimmed[3]) &&
                IsHex(trimmed[4]) && IsHex(trimmed[5]) && IsHex(trimmed[6]))
            {
                return trimmed.ToLowerInvariant();
            }

            if (trimmed.Length == 4 &&
                trimmed[0] == '#' &&
                IsHex(trimmed[1]) && IsHex(trimmed[2]) && IsHex(trimmed[3]))
            {
                char r = trimmed[1];
                char g = trimmed[2];
                char b = trimmed[3];
                return $"#{char.ToLowerInvariant(r)}{char.ToLowerInvariant(r)}{char.ToLowerInvariant(g)}{char.ToLowerInvariant(g)}{char.ToLowerInvariant(b)}{char.ToLowerInvariant(b)}";
            }

            return null;
        }

        /// <summary>
        /// Accepts only the ASCII characters 0-9, a-f and A-F.
        /// </summary>
        private static bool IsHex(char c)
            => (c >= '0' && c <= '9') ||
               (c >= 'a' && c <= 'f') ||
               (c >= 'A' && c <= 'F');

        /// <summary>
        /// Seven required, init-only color strings, so Current can change only by being replaced
        /// with a whole new object.
        /// </summary>
        public sealed class StreamDeckPalette
        {
            public required string DefaultOff { get; init; }
            public required string ActiveGreen { get; init; }
            public required string ActiveRed { get; init; }
            public required string ActiveYellow { get; init; }
            public required string ActiveBlue { get; init; }
            public required string ActiveDarkBlue { get; init; }
            public required string ActiveOrange { get; init; }
        }

        /// <summary>
        /// FileName is set only on file entries; the default entry leaves it null.
        /// </summary>
        public sealed class PaletteDescriptor
        {
            public required string Id { get; init; }
            public required string DisplayName { get; init; }
            public required bool IsDefault { get; init; }
            public string? FileName { get; init; }
        }

        /// <summary>
        /// The lowercase property names mirror the JSON that the save methods write, and _json's
        /// case-insensitive option lets other casings bind as well.
        /// </summary>
        private sealed class PaletteFileModel
        {
            public string? name { get; set; }
            public int? version { get; set; }
            public ColorsModel? colors { get; set; }
        }

        private sealed class ColorsModel
        {
            public string? defaultOff { get; set; }
            public string? activeGreen { get; set; }
            public string? activeRed { get; set; }
            public string? activeYellow { get; set; }
            public string? activeBlue { get; set; }
            public string? activeDarkBlue { get; set; }
            public string? activeOrange { get; set; }
        }

        /// <summary>
        /// Copies Current's colors into a new file named after the cleaned name, never overwriting:
        /// if "Night.json" exists, "Night (1).json" is used. The raw name goes inside the JSON. The
        /// new id becomes the saved selection, but Current is unchanged until ApplySelectionAsync
        /// runs.
        /// </summary>
        public async Task<string> CreateNewPaletteAsync(string name, CancellationToken ct = default)
        {
            string safe = MakeSafeFileName(name);

            string folder = await EnsureFolderAsync(ct);
            string filePath = GetUniqueFilePath(folder, safe + ".json");

            var doc = new
            {
                name = name,
                version = 1,
                colors = new
                {
                    defaultOff = Current.DefaultOff,
                    activeGreen = Current.ActiveGreen,
                    activeRed = Current.ActiveRed,
                    activeYellow = Current.ActiveYellow,
                    activeBlue = Current.ActiveBlue,
                    activeDarkBlue = Current.ActiveDarkBlue,
                    activeOrange = Current.ActiveOrange
                }
            };

            string json = JsonSerializer.Serialize(doc);
            await File.WriteAllTextAsync(filePath, json, ct);

            string id = "file:" + Path.GetFileName(filePath);

            SelectedPaletteId = id;

            Logger.LogInformation("Palette created: {PaletteId} ({Name})", id, name);
            return id;
        }

        /// <summary>
        /// Returns "default" without touching the selection when the id does not resolve to an
        /// existing file.
        /// </summary>
        public async Task<string> RenamePaletteAsync(string paletteId, string newName, CancellationToken ct = default)
        {
            string? path = await GetPaletteFilePathAsync(paletteId, ct);
            if (path == null)
                return "default";

            // Update internal name as well
            try
            {
                // Rewrites the file with the new name, keeping version (1 if absent) and the
                // colors exactly as stored. A null colors object is written as null.
                string json = await File.ReadAllTextAsync(path, ct);
                var model = JsonSerializer.Deserialize<PaletteFileModel>(json, _json);
                if (model != null)
                {
                    model.name = newName;

                    string updatedJson = JsonSerializer.Serialize(new
                    {
                        name = model.name,
                        version = model.version ?? 1,
                        colors = model.colors == null
                            ? null
                            : (object)new
                            {
                                defaultOff = model.colors.defaultOff,
                                activeGreen = model.colors.activeGreen,
                                activeRed = model.colors.activeRed,
                                activeYellow = model.colors.activeYellow,
                                activeBlue = model.colors.activeBlue,
                                activeDarkBlue = model.colors.activeDarkBlue,
                                activeOrange = model.colors.activeOrange
                            }
                    });

                    await File.WriteAllTextAsync(path, updatedJson, ct);
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the file is still renamed below.
                Logger.LogWarning(ex, "Failed to update name inside palette JSON for {PaletteId}.", paletteId);
            }

            // The new name is the cleaned new name plus the old extension. For example, renaming
            // "Night.json" to "Day/" gives "Day.json".
            string safe = MakeSafeFileName(newName) + Path.GetExtension(path);
            string folder = Path.GetDirectoryName(path) ?? _palettesRoot;
            // The current file counts as taken, so renaming "Night.json" to "Night" yields "Night
            // (1).json" rather than keeping its name.
            string newPath = GetUniqueFilePath(folder, safe);

            File.Move(path, newPath, overwrite: true);

            string id = "file:" + Path.GetFileName(newPath);

            // The renamed palette becomes the saved selection, replacing the old id there; Current
            // is not touched.
            SelectedPaletteId = id;

            Logger.LogInformation("Palette renamed: {OldId} -> {NewId} ({Name})", paletteId, id, newName);
            return id;
        }

        /// <summary>
        /// Removes only the file, so the saved selection may still name it; ApplySelectionAsync
        /// later falls back to default when the file is missing. Unknown ids and delete errors are
        /// ignored without any result to the caller.
        /// </summary>
        public async Task DeletePaletteAsync(string paletteId, CancellationToken ct = default)
        {
            string? path = await GetPaletteFilePathAsync(paletteId, ct);
            if (path == null)
                return;

            try
            {
                File.Delete(path);
                Logger.LogInformation("Palette deleted: {PaletteId}", paletteId);
            }
            catch
            {
                // Best-effort delete
            }
        }

        /// <summary>
        /// Removes characters that Path.GetInvalidFileNameChars reports for the current platform,
        /// then trims. A name made only of such characters or spaces becomes "Palette".
        /// </summary>
        private static string MakeSafeFileName(string name)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            string cleaned = new string(name.Where(c => !invalid.Contains(c)).ToArray()).Trim();
            if (string.IsNullOrWhiteSpace(cleaned))
                return "Palette";

            return cleaned;
        }

        /// <summary>
        /// A missing file leaves _settings empty, and a file that parses to JSON null changes
        /// nothing. Any read or parse error empties _settings, so the selection then reads as
        /// "default".
        /// </summary>
        private void LoadSettings()
        {
            if (!File.Exists(_settingsPath))
                return;

            try
            {
                string json = File.ReadAllText(_settingsPath);
                Dictionary<string, string>? loaded =
                    JsonSerializer.Deserialize<Dictionary<string, string>>(json);

                if (loaded is null)
                    return;

                // The loaded entries replace the dictionary's contents rather than merging into
                // them.
                _settings.Clear();
                foreach (KeyValuePair<string, string> kvp in loaded)
                {
                    _settings[kvp.Key] = kvp.Value;
                }

                Logger.LogInformation("Stream Deck settings loaded from {Path}.", _settingsPath);
            }
            catch (Exception ex)
            {
                _settings.Clear();
                Logger.LogError(ex, "Failed to load Stream Deck settings from {Path}.", _settingsPath);
            }
        }

        /// <summary>
        /// Writes the whole dictionary synchronously on each call. Errors are logged, not thrown,
        /// so a failed save keeps the value in memory but loses it on restart.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                string json = JsonSerializer.Serialize(_settings);
                File.WriteAllText(_settingsPath, json);
                Logger.LogInformation("Stream Deck settings saved to {Path}.", _settingsPath);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Failed to save Stream Deck settings to {Path}.", _settingsPath);
            }
        }

        /// <summary>
        /// Tries the plain name first, then "Name (1).json" through "Name (999).json". Past that it
        /// falls back to a suffix made from a new GUID in its 32-digit "N" format.
        /// </summary>
        private static string GetUniqueFilePath(string folder, string fileName)
        {
            string path = Path.Combine(folder, fileName);
            if (!File.Exists(path))
                return path;

            string baseName = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName);

            for (int i = 1; i < 1000; i++)
            {
                string candidate = Path.Combine(folder, $"{baseName} ({i}){ext}");
                if (!File.Exists(candidate))
                    return candidate;
            }

            // Extremely unlikely fallback
            return Path.Combine(folder, $"{baseName} ({Guid.NewGuid():N}){ext}");
        }
    }
}
