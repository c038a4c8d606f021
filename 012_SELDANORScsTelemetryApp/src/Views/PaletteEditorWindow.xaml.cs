/*
 * Edits one Stream Deck palette in a fixed-size window. Each public string property of the palette
 * that can be read and written becomes a color row, which can be changed through a color picker
 * dialog or reset to the value the window opened with. Every change rebuilds the working palette
 * from the rows, and Save stores it under the descriptor's id and name, reapplies the selection,
 * then closes. The window closes along with the main window captured at construction, re-themes
 * when settings or the license change, and drops all these subscriptions when it closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using SELDANOR.ScsTelemetryApp.StreamDeck;
using Windows.UI;
using PaletteDescriptor = SELDANOR.ScsTelemetryApp.StreamDeck.StreamDeckPaletteService.PaletteDescriptor;
using StreamDeckPalette = SELDANOR.ScsTelemetryApp.StreamDeck.StreamDeckPaletteService.StreamDeckPalette;

namespace SELDANOR.ScsTelemetryApp.Views;

public sealed partial class PaletteEditorWindow : Window
{
    private readonly PaletteDescriptor _descriptor;
    private readonly ObservableCollection<ColorItem> _items = new();
    private StreamDeckPalette _palette;
    /// <summary>
    /// Snapshot passed in at construction that supplies each row's reset value. Edits replace
    /// _palette with a new instance instead of mutating it, so this snapshot keeps the opening
    /// colors.
    /// </summary>
    private StreamDeckPalette _originalPalette;
    private Window? _owner;

    public PaletteEditorWindow(PaletteDescriptor descriptor, StreamDeckPalette palette)
    {
        _descriptor = descriptor;
        _palette = palette;
        _originalPalette = palette;
        // InitializeComponent must run before the named controls are used and before
        // ConfigureWindow, because ApplyTheme needs Content to exist.
        InitializeComponent();
        PaletteNameText.Text = descriptor.DisplayName;
        ConfigureWindow();
        LoadItems();

        // The owner is captured once; if no main window exists yet, this window simply won't close
        // with it.
        _owner = MainWindow.Current;
        if (_owner is not null)
        {
            _owner.Closed += OnOwnerClosed;
        }

        Closed += OnWindowClosed;

        AppServices.Settings.Changed += OnSettingsChanged;
        AppServices.License.Changed += OnLicenseChanged;
    }

    private void ConfigureWindow()
    {
        ApplyTheme();

        var presenter = OverlappedPresenter.Create();
        presenter.IsMaximizable = false;
        presenter.IsMinimizable = true;
        presenter.IsResizable = false;
        presenter.SetBorderAndTitleBar(hasBorder: true, hasTitleBar: true);
        AppWindow.SetPresenter(presenter);
        AppWindow.Resize(new Windows.Graphics.SizeInt32(620, 680));
        AppWindow.SetIcon("Assets/MS2.ico");
        AppWindow.SetTaskbarIcon("Assets/MS2.ico");
        AppWindow.SetTitleBarIcon("Assets/MS2.ico");
    }

    private void OnOwnerClosed(object sender, WindowEventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Unhooks every handler attached in the constructor so the owner and the app services no
    /// longer call into a closed window.
    /// </summary>
    private void OnWindowClosed(object sender, WindowEventArgs e)
    {
        if (_owner is not null)
        {
            _owner.Closed -= OnOwnerClosed;
        }

        AppServices.Settings.Changed -= OnSettingsChanged;
        AppServices.License.Changed -= OnLicenseChanged;
    }

    private void OnSettingsChanged()
    {
        // Queues the theme update onto this window's dispatcher thread, where RequestedTheme has
        // to be set.
        DispatcherQueue.TryEnqueue(ApplyTheme);
    }

    private void OnLicenseChanged()
    {
        DispatcherQueue.TryEnqueue(ApplyTheme);
    }

    private void ApplyTheme()
    {
        // Returns without changes if the root content isn't a FrameworkElement.
        if (Content is not FrameworkElement root)
        {
            return;
        }

        var scheme = AppServices.Settings.ColorScheme;
        var hasPro = AppServices.License.HasProTier();
        // Dark needs the pro tier: "Dark" without pro gives Default, "Light" gives Light
        // regardless of license, and any other value gives Default.
        root.RequestedTheme = scheme switch
        {
            "Dark" when hasPro => ElementTheme.Dark,
            "Light" => ElementTheme.Light,
            _ => ElementTheme.Default
        };
    }

    private void LoadItems()
    {
        _items.Clear();
        foreach (var property in GetPaletteProperties())
        {
            // A null property value shows as black, and a null original value falls back to the
            // current hex, so reset then keeps that color.
            var hex = (property.GetValue(_palette) as string) ?? "#000000";
            var name = ToDisplayName(property.Name);
            _items.Add(new ColorItem
            {
                Name = name,
                Key = property.Name,
                Hex = hex,
                Color = ParseColor(hex),
                OriginalHex = (property.GetValue(_originalPalette) as string) ?? hex
            });
        }

        PaletteList.ItemsSource = _items;
    }

    private async void OnPickColor(object sender, RoutedEventArgs e)
    {
        // Each row's buttons carry their ColorItem in Tag, which is how the handler finds the row
        // to edit.
        if (sender is not Button button || button.Tag is not ColorItem item)
        {
            return;
        }

        var picker = new ColorPicker
        {
            Color = item.Color,
            IsAlphaEnabled = false,
            IsMoreButtonVisible = true,
            IsColorSpectrumVisible = true,
            IsColorSliderVisible = true
        };

        // The dialog needs this window's XamlRoot to show inside it.
        var dialog = new ContentDialog
        {
            Title = item.Name,
            Content = picker,
            PrimaryButtonText = "Apply",
            CloseButtonText = "Cancel",
            DefaultButton = ContentDialogButton.Primary,
            XamlRoot = (Content as FrameworkElement)?.XamlRoot
        };

        var result = await dialog.ShowAsync();
        // Cancel or dismissal leaves the row and the palette untouched.
        if (result != ContentDialogResult.Primary)
        {
            return;
        }

        var chosen = picker.Color;
        item.Color = chosen;
        // The hex is normalized to lowercase six digits with alpha dropped; for example R=255,
        // G=128, B=0 gives "#ff8000".
        item.Hex = ToHex(chosen);
        UpdatePaletteFromItems();
    }

    private void OnResetColor(object sender, RoutedEventArgs e)
    {
        if (sender is not Button button || button.Tag is not ColorItem item)
        {
            return;
        }

        // Reset goes back to the color the window opened with, not to any built-in default.
        item.Hex = item.OriginalHex;
        item.Color = ParseColor(item.OriginalHex);
        UpdatePaletteFromItems();
    }

    private void UpdatePaletteFromItems()
    {
        // Keys are property names, so they are unique. Each named palette field takes its row's
        // hex, or keeps the current value if no row has that key.
        var dict = _items.ToDictionary(i => i.Key, i => i.Hex);
        _palette = new StreamDeckPalette
        {
            DefaultOff = dict.GetValueOrDefault("DefaultOff", _palette.DefaultOff),
            ActiveGreen = dict.GetValueOrDefault("ActiveGreen", _palette.ActiveGreen),
            ActiveRed = dict.GetValueOrDefault("ActiveRed", _palette.ActiveRed),
            ActiveYellow = dict.GetValueOrDefault("ActiveYellow", _palette.ActiveYellow),
            ActiveBlue = dict.GetValueOrDefault("ActiveBlue", _palette.ActiveBlue),
            ActiveDarkBlue = dict.GetValueOrDefault("ActiveDarkBlue", _palette.ActiveDarkBlue),
            ActiveOrange = dict.GetValueOrDefault("ActiveOrange", _palette.ActiveOrange)
        };
    }

    private static IEnumerable<PropertyInfo> GetPaletteProperties()
    {
        // Sorting by metadata token gives a fixed row order instead of relying on the order
        // GetProperties returns.
        return typeof(StreamDeckPalette)
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.PropertyType == typeof(string) && p.CanRead && p.CanWrite)
            .OrderBy(p => p.MetadataToken);
    }

    /// <summary>
    /// Adds a space only where a lowercase letter is followed by an uppercase one. For example,
    /// "ActiveDarkBlue" becomes "Active Dark Blue", while "RGBValue" stays "RGBValue".
    /// </summary>
    private static string ToDisplayName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            return string.Empty;
        }

        var chars = new List<char>(name.Length + 4)
        {
            char.ToUpperInvariant(name[0])
        };

        for (var i = 1; i < name.Length; i++)
        {
            var c = name[i];
            if (char.IsUpper(c) && char.IsLower(name[i - 1]))
            {
                chars.Add(' ');
            }

            chars.Add(c);
        }

        return new string(chars.ToArray());
    }

    /// <summary>
    /// Accepts an optional leading '#' and 3- or 6-digit forms; "#abc" expands to "aabbcc", giving
    /// 170, 187, 204. A blank value or any other length returns Transparent, while six non-hex
    /// characters make byte.Parse throw.
    /// </summary>
    private static Color ParseColor(string? hex)
    {
        if (string.IsNullOrWhiteSpace(hex))
        {
            return Colors.Transparent;
        }

        var value = hex.Trim();
        if (value.StartsWith("#", StringComparison.Ordinal))
        {
            value = value[1..];
        }

        if (value.Length == 3)
        {
            value = new string(new[] { value[0], value[0], value[1], value[1], value[2], value[2] });
        }

        if (value.Length != 6)
        {
            return Colors.Transparent;
        }

        var r = byte.Parse(value.Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        var g = byte.Parse(value.Substring(2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        var b = byte.Parse(value.Substring(4, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        // Alpha is always fully opaque, matching the picker, which has alpha disabled.
        return Color.FromArgb(255, r, g, b);
    }

    private static string ToHex(Color color)
    {
        return $"#{color.R:X2}{color.G:X2}{color.B:X2}".ToLowerInvariant();
    }

    private async void OnSaveClicked(object sender, RoutedEventArgs e)
    {
        // The palette is persisted first, and the selection is reapplied only after the save
        // completes. The window closes only once both steps finish.
        await AppServices.StreamDeckPaletteService.SavePaletteAsync(
            _descriptor.Id,
            _descriptor.DisplayName,
            _palette);

        await AppServices.StreamDeckPaletteService.ApplySelectionAsync(AppServices.License.HasProTier());

        Close();
    }

    private void OnCancelClicked(object sender, RoutedEventArgs e)
    {
        // Closing without saving discards edits, since only Save persists _palette.
        Close();
    }

    /// <summary>
    /// Row model bound to the list. Hex and Color are stored separately, so every caller sets both
    /// together, and each setter raises PropertyChanged only on an actual change.
    /// </summary>
    private sealed class ColorItem : INotifyPropertyChanged
    {
        private string _hex = string.Empty;
        private Color _color;

        public event PropertyChangedEventHandler? PropertyChanged;

        public string Name { get; set; } = string.Empty;
        public string Key { get; set; } = string.Empty;
        public string Hex
        {
            get => _hex;
            set
            {
                if (_hex == value)
                {
                    return;
                }

                _hex = value;
                OnPropertyChanged(nameof(Hex));
            }
        }

        public Color Color
        {
            get => _color;
            set
            {
                if (_color == value)
                {
                    return;
                }

                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// Set once when the row is built and never changed, so it raises no notifications.
        /// </summary>
        public string OriginalHex { get; set; } = string.Empty;

        private void OnPropertyChanged([CallerMemberName] string? name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
