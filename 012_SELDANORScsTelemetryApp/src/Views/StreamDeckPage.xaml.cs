/*
 * Runs the Stream Deck settings page: it turns forwarding on or off, edits the WebSocket port,
 * shows live connection status, and lets Pro users pick, create, edit, rename and delete palettes.
 * OnLoaded copies saved settings into the controls, brings the forwarder in line with them, then
 * loads palettes. Control handlers write to AppServices.Settings or the palette service and
 * restart or re-apply as needed. RefreshUi rebuilds the status text and always ends in
 * RefreshPaletteUi, so both sections stay current after any change. Two guard flags keep handlers
 * from reacting when the code itself sets a control's value.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using SELDANOR.ScsTelemetryApp.StreamDeck;
using SELDANOR.ScsTelemetryApp.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SELDANOR.ScsTelemetryApp.Views;

public sealed partial class StreamDeckPage : Page
{
    private static readonly ILogger Logger = AppLogging.CreateLogger("StreamDeckPage");
    /// <summary>
    /// Set while code writes to KillSwitch or PortBox, so OnStateChanged and OnPortChanged ignore
    /// that write instead of saving it and restarting the forwarder.
    /// </summary>
    private bool _initializing;
    /// <summary>
    /// Set during ReloadPalettesAsync, so assigning ItemsSource and SelectedItem does not make
    /// OnPaletteSelectionChanged save and apply a selection.
    /// </summary>
    private bool _paletteInitializing;
    /// <summary>
    /// Starts empty, so lookups made before the first load find nothing rather than hitting null.
    /// </summary>
    private IReadOnlyList<StreamDeckPaletteService.PaletteDescriptor> _palettes = new List<StreamDeckPaletteService.PaletteDescriptor>();

    private readonly DispatcherTimer _dotTimer;
    /// <summary>
    /// Holds the current number of trailing dots, cycling 1, 2, 3.
    /// </summary>
    private int _dotCount;

    public StreamDeckPage()
    {
        InitializeComponent();
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;

        // Each 500 ms tick adds one dot to the waiting message.
        _dotTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
        _dotTimer.Tick += OnDotTimerTick;
    }

    /// <summary>
    /// Queues RefreshUi on the page's dispatcher, so control updates run on the UI thread whichever
    /// thread raises the event; the count argument is ignored because RefreshUi reads it again.
    /// </summary>
    private void OnClientCountChanged(int _)
    {
        DispatcherQueue.TryEnqueue(RefreshUi);
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        _initializing = true;

        // Added on every Loaded and removed in OnUnloaded; without that pairing a reloaded page
        // would receive each event more than once.
        AppServices.StreamDeckForwarder.ClientCountChanged += OnClientCountChanged;
        KillSwitch.IsOn = AppServices.Settings.StreamDeckForwardingEnabled;
        PortBox.Value = AppServices.Settings.StreamDeckWsPort;

        _initializing = false;

        // Forwarder state is applied before palettes load; ReloadPalettesAsync finishes with its
        // own RefreshPaletteUi.
        await ApplyForwarderStateAsync();
        await ReloadPalettesAsync();
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        // Detaching stops the forwarder from calling into a page that is no longer shown.
        AppServices.StreamDeckForwarder.ClientCountChanged -= OnClientCountChanged;
        _dotTimer.Stop();
    }

    private async void OnStateChanged(object sender, RoutedEventArgs e)
    {
        if (_initializing) return;

        // The setting is saved first, and then the forwarder state is applied again.
        AppServices.Settings.StreamDeckForwardingEnabled = KillSwitch.IsOn;
        Logger.LogInformation("Stream Deck forwarding toggled: {Enabled}", KillSwitch.IsOn);
        await ApplyForwarderStateAsync();
    }

    private async void OnPortChanged(NumberBox sender, NumberBoxValueChangedEventArgs args)
    {
        if (_initializing) return;

        // An empty box yields NaN; the saved port is shown again and nothing is changed.
        if (double.IsNaN(PortBox.Value))
        {
            // The guard stops the restored value from raising a second change that would go
            // through this handler.
            _initializing = true;
            PortBox.Value = AppServices.Settings.StreamDeckWsPort;
            _initializing = false;
            return;
        }

        // The cast drops any fraction, so 8080.7 is saved as 8080.
        AppServices.Settings.StreamDeckWsPort = (int)PortBox.Value;
        Logger.LogInformation("Stream Deck port changed: {Port}", AppServices.Settings.StreamDeckWsPort);

        // When forwarding is off, the port is only saved and nothing is restarted.
        if (KillSwitch.IsOn)
        {
            // Port change requires a stop/start cycle.
            try
            {
                // Stopping first releases the old port before the new start.
                await AppServices.StreamDeckForwarder.StopAsync();
                var result = await AppServices.StreamDeckForwarder.StartAsync(AppServices.Settings.StreamDeckWsPort);
                HandleStartResult(result);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Failed to start Stream Deck forwarder after port change.");
                ShowStartError(ex);
            }
        }

        // Runs on both the success path and the failure path, so the status text always reflects
        // the new state.
        RefreshUi();
    }

    private async Task ApplyForwarderStateAsync()
    {
        try
        {
            // A null result means no start took place, so the info bar is left as it is.
            var result = await AppServices.EnsureStreamDeckForwarderStateAsync();

            if (result != null)
            {
                HandleStartResult(result);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to apply Stream Deck forwarder state.");
            ShowStartError(ex);
        }

        RefreshUi();
    }

    private void HandleStartResult(StartResult result)
    {
        // For example, if 8080 was requested but was busy and 8081 was used, the bar names both
        // ports and PortBox shows 8081.
        if (result.PortFallbackOccurred)
        {
            Logger.LogWarning("Port fallback occurred in UI: requested={Requested}, actual={Actual}.",
                result.RequestedPort, result.ActualPort);

            PortFallbackBar.Message = $"Port {result.RequestedPort} was already in use. " +
                                       $"Now running on port {result.ActualPort}.";
            PortFallbackBar.IsOpen = true;
            // The guard keeps OnPortChanged from saving the fallback port and restarting the
            // forwarder.
            _initializing = true;
            PortBox.Value = result.ActualPort;
            _initializing = false;
        }
        else
        {
            PortFallbackBar.IsOpen = false;
        }
    }

    /// <summary>
    /// Reuses the port info bar to show the exception message as an error.
    /// </summary>
    private void ShowStartError(Exception ex)
    {
        PortFallbackBar.Severity = InfoBarSeverity.Error;
        PortFallbackBar.Title = "Failed to start";
        PortFallbackBar.Message = ex.Message;
        PortFallbackBar.IsOpen = true;
    }

    /// <summary>
    /// Checks the states in order: off, not yet running, then running; a running forwarder is split
    /// by client count, so three clients on 8080 read "Connected to 3 Stream Deck plugins on port
    /// 8080".
    /// </summary>
    private void RefreshUi()
    {
        // The port can be edited only while forwarding is on.
        PortBox.IsEnabled = KillSwitch.IsOn;

        if (!KillSwitch.IsOn)
        {
            ForwarderStatus.Text = "Forwarding is off";
            _dotTimer.Stop();
        }
        else if (!AppServices.StreamDeckForwarder.IsRunning)
        {
            ForwarderStatus.Text = "Starting…";
            _dotTimer.Stop();
        }
        else
        {
            var clientCount = AppServices.StreamDeckForwarder.ClientCount;
            var port = AppServices.StreamDeckForwarder.Port;
            if (clientCount == 0)
            {
                ForwarderStatus.Text = $"Running on port {port}, waiting for Stream Deck to connect";
                // The dot animation runs only while the forwarder waits with zero clients.
                StartDotAnimation();
            }
            else
            {
                _dotTimer.Stop();
                ForwarderStatus.Text = clientCount == 1
                    ? $"Connected to Stream Deck on port {port}"
                    : $"Connected to {clientCount} Stream Deck plugins on port {port}";
            }
        }

        RefreshPaletteUi();
    }

    private void StartDotAnimation()
    {
        // Returning when the timer is already running keeps repeated refreshes from resetting the
        // dot count.
        if (_dotTimer.IsEnabled) return;
        _dotCount = 0;
        _dotTimer.Start();
    }

    private void OnDotTimerTick(object sender, object e)
    {
        // The tick stops itself once the forwarder stops or a client connects, even before
        // RefreshUi runs again.
        if (!AppServices.StreamDeckForwarder.IsRunning || AppServices.StreamDeckForwarder.ClientCount > 0)
        {
            _dotTimer.Stop();
            return;
        }

        // Cycles 0→1→2→3→1, so the message grows to three dots and then starts over.
        _dotCount = (_dotCount % 3) + 1;
        var dots = new string('.', _dotCount);
        var port = AppServices.StreamDeckForwarder.Port;
        ForwarderStatus.Text = $"Running on port {port}, waiting for Stream Deck to connect{dots}";
    }

    private async Task ReloadPalettesAsync()
    {
        _paletteInitializing = true;

        var isPro = AppServices.License.HasProTier();
        // Which descriptors come back depends on the Pro tier.
        _palettes = await AppServices.StreamDeckPaletteService.GetDescriptorsAsync(isPro);
        PaletteBox.ItemsSource = _palettes;
        PaletteBox.DisplayMemberPath = "DisplayName";

        var selectedId = AppServices.StreamDeckPaletteService.SelectedPaletteId;
        // Falls back from the saved id to the palette flagged default, then to the first entry; an
        // empty list gives null.
        var selected = _palettes.FirstOrDefault(p => p.Id == selectedId)
                       ?? _palettes.FirstOrDefault(p => p.IsDefault)
                       ?? _palettes.FirstOrDefault();
        PaletteBox.SelectedItem = selected;

        _paletteInitializing = false;

        // Runs after the guard is cleared; this applies the saved selection, not the fallback
        // picked for display.
        await AppServices.StreamDeckPaletteService.ApplySelectionAsync(isPro);

        RefreshPaletteUi();
    }

    private async void OnPaletteSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_paletteInitializing) return;

        // A null or non-descriptor selection, such as during an ItemsSource swap, is ignored.
        if (PaletteBox.SelectedItem is not StreamDeckPaletteService.PaletteDescriptor descriptor)
            return;

        AppServices.StreamDeckPaletteService.SelectedPaletteId = descriptor.Id;
        await AppServices.StreamDeckPaletteService.ApplySelectionAsync(AppServices.License.HasProTier());
        RefreshPaletteUi();
    }

    private void RefreshPaletteUi()
    {
        var isPro = AppServices.License.HasProTier();
        var selected = PaletteBox.SelectedItem as StreamDeckPaletteService.PaletteDescriptor;
        // A missing selection, an IsDefault palette, or id "default" all count as built-in and
        // cannot be edited, renamed or deleted.
        var isDefault = selected == null || selected.IsDefault || selected.Id == "default";

        // Non-Pro users cannot change the palette at all.
        PaletteBox.IsEnabled = isPro;
        NewPaletteMenuItem.IsEnabled = isPro;
        EditPaletteMenuItem.IsEnabled = isPro && !isDefault;
        RenamePaletteMenuItem.IsEnabled = isPro && !isDefault;
        DeletePaletteMenuItem.IsEnabled = isPro && !isDefault;

        PaletteProHint.Visibility = isPro ? Visibility.Collapsed : Visibility.Visible;

        if (!isPro)
        {
            PaletteStatus.Text = "Default only";
        }
        else
        {
            PaletteStatus.Text = isDefault ? "Built-in" : "Custom";
        }
    }

    private async void OnNewPaletteClicked(object sender, RoutedEventArgs e)
    {
        if (!AppServices.License.HasProTier())
        {
            await ShowProDialogAsync();
            return;
        }

        var nameBox = new TextBox
        {
            PlaceholderText = "Palette name"
        };

        var dialog = new ContentDialog
        {
            Title = "New palette",
            Content = nameBox,
            PrimaryButtonText = "Create",
            CloseButtonText = "Cancel",
            DefaultButton = ContentDialogButton.Primary,
            XamlRoot = XamlRoot
        };

        if (await dialog.ShowAsync() != ContentDialogResult.Primary)
            return;

        // A blank or whitespace-only name cancels silently, just like pressing Cancel.
        var name = (nameBox.Text ?? "").Trim();
        if (string.IsNullOrWhiteSpace(name))
            return;

        var createdId = await AppServices.StreamDeckPaletteService.CreateNewPaletteAsync(name);
        await ReloadPalettesAsync();

        // This assignment runs with the palette guard off. When it differs from the current item,
        // OnPaletteSelectionChanged saves and applies it. If the created id is missing, it falls
        // back to "default".
        var created = _palettes.FirstOrDefault(p => p.Id == createdId) ?? _palettes.FirstOrDefault(p => p.Id == "default");
        PaletteBox.SelectedItem = created;
    }

    private async void OnEditPaletteClicked(object sender, RoutedEventArgs e)
    {
        if (!AppServices.License.HasProTier())
        {
            await ShowProDialogAsync();
            return;
        }

        // Built-in palettes are refused here as well as through the disabled menu items.
        if (PaletteBox.SelectedItem is not StreamDeckPaletteService.PaletteDescriptor selected ||
            selected.IsDefault || selected.Id == "default")
            return;

        var palette = await AppServices.StreamDeckPaletteService.LoadPaletteAsync(selected.Id);
        if (palette == null)
            return;

        // The editor opens as its own window, and this handler does not wait for it to close.
        var window = new PaletteEditorWindow(selected, palette);
        window.Activate();
    }

    private async void OnRenamePaletteClicked(object sender, RoutedEventArgs e)
    {
        if (!AppServices.License.HasProTier())
        {
            await ShowProDialogAsync();
            return;
        }

        if (PaletteBox.SelectedItem is not StreamDeckPaletteService.PaletteDescriptor selected ||
            selected.IsDefault || selected.Id == "default")
            return;

        var nameBox = new TextBox
        {
            Text = selected.DisplayName
        };

        var dialog = new ContentDialog
        {
            Title = "Rename palette",
            Content = nameBox,
            PrimaryButtonText = "Rename",
            CloseButtonText = "Cancel",
            DefaultButton = ContentDialogButton.Primary,
            XamlRoot = XamlRoot
        };

        if (await dialog.ShowAsync() != ContentDialogResult.Primary)
            return;

        var name = (nameBox.Text ?? "").Trim();
        if (string.IsNullOrWhiteSpace(name))
            return;

        // Renaming can return a different id, so the new selection is looked up by the returned
        // id.
        var newId = await AppServices.StreamDeckPaletteService.RenamePaletteAsync(selected.Id, name);
        await ReloadPalettesAsync();

        var renamed = _palettes.FirstOrDefault(p => p.Id == newId) ?? _palettes.FirstOrDefault(p => p.Id == "default");
        PaletteBox.SelectedItem = renamed;
    }

    private async void OnDeletePaletteClicked(object sender, RoutedEventArgs e)
    {
        if (!AppServices.License.HasProTier())
        {
            await ShowProDialogAsync();
            return;
        }

        if (PaletteBox.SelectedItem is not StreamDeckPaletteService.PaletteDescriptor selected ||
            selected.IsDefault || selected.Id == "default")
            return;

        var dialog = new ContentDialog
        {
            Title = "Delete palette",
            Content = $"Delete \"{selected.DisplayName}\"?",
            PrimaryButtonText = "Delete",
            CloseButtonText = "Cancel",
            DefaultButton = ContentDialogButton.Primary,
            XamlRoot = XamlRoot
        };

        if (await dialog.ShowAsync() != ContentDialogResult.Primary)
            return;

        await AppServices.StreamDeckPaletteService.DeletePaletteAsync(selected.Id);
        // The selection is reset to "default" and applied before reloading, so the reload finds a
        // palette that still exists.
        AppServices.StreamDeckPaletteService.SelectedPaletteId = "default";
        await AppServices.StreamDeckPaletteService.ApplySelectionAsync(AppServices.License.HasProTier());
        await ReloadPalettesAsync();
    }

    private async Task ShowProDialogAsync()
    {
        // A ContentDialog needs the page's XamlRoot to know where to show; the four palette
        // handlers share this one.
        var dialog = new ContentDialog
        {
            Title = "Pro feature",
            Content = "Custom palettes are available in the Pro version.",
            CloseButtonText = "OK",
            XamlRoot = XamlRoot
        };

        await dialog.ShowAsync();
    }
}
