/*
 * Runs the app's main window: the constructor shows a version label, sends window closing and
 * closed events to the shared tray service, checks the telemetry DLL, sets up a resizable 1024x768
 * window with icons, and opens the telemetry page. Navigation selections are mapped through a
 * tag-to-page dictionary to frame navigations. Tapping the version label copies its text to the
 * clipboard. A header size handler adds or removes background image tiles so they cover the
 * header's width.
 */
using System;
using System.Collections.Generic;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using SELDANOR.ScsTelemetryApp.Telemetry;
using SELDANOR.ScsTelemetryApp.Views;
using System.IO;
using System.Reflection;
using Velopack.Locators;
using Windows.ApplicationModel.DataTransfer;
using Windows.Media.Playback;
using Windows.Media.Core;
using Windows.Storage;
using Windows.Graphics;

namespace SELDANOR.ScsTelemetryApp;

public sealed partial class MainWindow : Window
{
    /// <summary>
    /// Set by the constructor, so it refers to the most recently constructed window.
    /// </summary>
    public static MainWindow Current { get; private set; }

    /// <summary>
    /// Used as the divisor when working out how many background tiles the header needs.
    /// </summary>
    const double TileWidth = 441.37931034482756;

    public MainWindow()
    {
        Current = this;
        this.InitializeComponent();

        VersionLabel.Text = $"Version {GetAppVersion()} ({GetReleaseTrack()})";

        // set up the click handler for the version label
        VersionLabel.Tapped += OnVersionLabelTapped;

        // when the main window closes, dispose of the tray icon
        Closed += OnWindowClosed;
        // intercept close
        AppWindow.Closing += OnAppWindowClosing;

        TelemetryInstaller.EnsureDllIsUpToDate();

        // set up presenter
        var presenter = OverlappedPresenter.Create();
        presenter.IsMaximizable = true;
        presenter.IsMinimizable = true;
        presenter.IsResizable = true;
        presenter.SetBorderAndTitleBar(hasBorder: true, hasTitleBar: true);
        AppWindow.SetPresenter(presenter);

        AppWindow.Resize(new SizeInt32(1024, 768));
        AppWindow.SetIcon("Assets/MS2.ico");
        AppWindow.SetTaskbarIcon("Assets/MS2.ico");
        AppWindow.SetTitleBarIcon("Assets/MS2.ico");

        MainNavView.SelectedItem = NavTelemetry;
        // If setting SelectedItem raises SelectionChanged, the page-type check in that handler
        // skips a second navigation to the same page.
        MainFrame.Navigate(typeof(TelemetryPage));

        // Apply tray setting now.
        if (AppServices.Settings.MinimizeToTray)
            AppServices.Tray.SetEnabled(true);

        // Always wire up the tray for close/minimize interception.
        AppServices.Tray.Initialize(this);
    }

    /// <summary>
    /// The closing args are passed on so the tray service can act on this close request.
    /// </summary>
    void OnAppWindowClosing(AppWindow sender, AppWindowClosingEventArgs e)
        => AppServices.Tray.HandleClose(this, e);

    void OnWindowClosed(object sender, WindowEventArgs e)
        => AppServices.Tray.Dispose();

    private readonly Dictionary<string, Type> _pages = new()
    {
        { "telemetry",   typeof(TelemetryPage) },
        { "streamdeck",  typeof(StreamDeckPage) },
        { "vtcwebsite",  typeof(VtcWebsitePage) },
        { "unlock",      typeof(ProFeaturesPage) },
        { "settings",    typeof(SettingsPage) },
        { "help",        typeof(HelpPage) },
    };

    private void MainNavView_SelectionChanged(NavigationView sender, NavigationViewSelectionChangedEventArgs args)
    {
        // Selections that are not tagged NavigationViewItems, or whose tag is not in the
        // dictionary, are ignored and leave the frame unchanged.
        if (args.SelectedItem is not NavigationViewItem item) return;
        if (item.Tag is not string tag) return;
        if (!_pages.TryGetValue(tag, out var pageType)) return;
        // Navigating only when the page type differs avoids stacking a fresh copy of the page that
        // is already shown.
        if (MainFrame.CurrentSourcePageType != pageType)
            MainFrame.Navigate(pageType);
    }
        static string GetAppVersion()
        {
            var assembly = Assembly.GetEntryAssembly() ?? typeof(MainWindow).Assembly;
            var info = System.Reflection.CustomAttributeExtensions.GetCustomAttribute<AssemblyInformationalVersionAttribute>(assembly);

            // Build metadata is cut before the pre-release part. For example, "1.2.3-beta.1+abc"
            // becomes "1.2.3-beta.1" and then "1.2.3".
            if (!string.IsNullOrWhiteSpace(info?.InformationalVersion))
            {
                var raw = info.InformationalVersion.Trim();

                // Remove build metadata: "+abc123"
                var plusIndex = raw.IndexOf('+');
                if (plusIndex >= 0)
                    raw = raw.Substring(0, plusIndex);

                // Remove pre-release: "-alpha.1"
                var dashIndex = raw.IndexOf('-');
                if (dashIndex >= 0)
                    raw = raw.Substring(0, dashIndex);

                // Version.TryParse needs two to four numeric parts, so a one-part value such as
                // "7" fails here and is returned as stripped text instead.
                if (System.Version.TryParse(raw, out var cleanVersion))
                    return cleanVersion.ToString(); // e.g. "1.2.3"

                // fallback: return stripped version if parse failed
                if (!string.IsNullOrWhiteSpace(raw))
                    return raw;
            }

            // final fallback: assembly version or a sane default
            return assembly.GetName().Version?.ToString() ?? "1.0.0";
        }

        static string GetReleaseTrack()
        {
            // A null or empty channel gives "Development". "early", in any letter case, gives
            // "Early Access". Any other channel gives "Release".
            var channel = VelopackLocator.Current?.Channel;

            if (string.IsNullOrEmpty(channel))
                return "Development";

            return string.Equals(channel, "early", StringComparison.OrdinalIgnoreCase)
                ? "Early Access"
                : "Release";
        }

        private void OnVersionLabelTapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            var text = VersionLabel.Text;
            if (string.IsNullOrWhiteSpace(text)) return;

            var dp = new DataPackage();
            dp.SetText(text);
            Clipboard.SetContent(dp);
            // Flush keeps the copied text on the clipboard after the app exits.
            Clipboard.Flush();

            // mark event as handled so no further processing happens
            e.Handled = true;

        }

    private void HeaderGrid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // One tile more than the rounded-up quotient is used. For a width of 1000, 1000 / 441.38 ≈
        // 2.27, which rounds up to 3, plus 1 gives 4 tiles.
        int count = (int)Math.Ceiling(e.NewSize.Width / TileWidth) + 1;
        int current = BackgroundTiles.Children.Count;

        if (count > current)
        {
            // Only the missing tiles are appended, so existing images are kept across resizes.
            for (int i = current; i < count; i++)
                BackgroundTiles.Children.Add(new Image
                {
                    Source = new BitmapImage(new Uri("ms-appx:///Assets/Background.png")),
                    Height = 200,
                    Stretch = Stretch.Uniform
                });
        }
        else if (count < current)
        {
            // Tiles are removed from the end backwards, so RemoveAt never shifts an index that is
            // still to be removed.
            for (int i = current - 1; i >= count; i--)
                BackgroundTiles.Children.RemoveAt(i);
        }
    }
}
