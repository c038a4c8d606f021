/*
 * Creates the app's single shared instances of settings, license state, the Stream Deck forwarder,
 * palette and telemetry services, and wires them together the first time the class is used. All
 * telemetry processors publish through one router, whose only sink forwards to the Stream Deck,
 * and the processing service receives that same processor list. The static constructor gives the
 * forwarder a factory for initial messages: palette, render mode, then each processor's last
 * snapshot. Palette and license changes are rebroadcast, and the forwarder's running state is
 * matched to the settings on demand.
 */
using Microsoft.Extensions.Logging;

using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.StreamDeck;
using SELDANOR.ScsTelemetryApp.Telemetry;
using SELDANOR.ScsTelemetryApp.Telemetry.Processors;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;
using SELDANOR.ScsTelemetryApp.Utils;

namespace SELDANOR.ScsTelemetryApp;

public static partial class AppServices {
	private static readonly ILogger Logger = AppLogging.CreateLogger(nameof(AppServices));

	public static AppSettings Settings { get; } = new();
	public static LicenseState License { get; } = new();
	public static StreamDeckForwarder StreamDeckForwarder { get; } = new();
	public static StreamDeckPaletteService StreamDeckPaletteService { get; } = new();
	/// <summary>
	/// Static initializers run in textual order, so the forwarder above already exists here; Router
	/// and License are likewise built before the processor list that uses them.
	/// </summary>
	public static KeyPressService KeyPressService { get; } = new(StreamDeckForwarder);
	public static UpdateService Updates { get; } = new();
	public static TelemetryRouter Router { get; } = new(
		sinks: new[] { new StreamDeckTelemetrySink(StreamDeckForwarder) }
	);
	public static IReadOnlyList<ITelemetryProcessor> TelemetryProcessors { get; } = new ITelemetryProcessor[] {
		new AuxLightsProcessor(Router),
		new BeaconProcessor(Router),
		new BlinkersProcessor(Router),
		new ClockProcessor(Router, License),
		new CruiseControlProcessor(Router),
		new DamageProcessor(Router, License),
		new DifferentialProcessor(Router, License),
		new EngineProcessor(Router),
		new FuelProcessor(Router, License),
		new GearboxProcessor(Router, License),
		new LightsProcessor(Router),
        new MoneyProcessor(Router, License),
        new ParkingProcessor(Router),
        new RetarderProcessor(Router, License),
        new SleepProcessor(Router),
        new SpeedProcessor(Router, License),
		new TrailerProcessor(Router),
		new SpeedLimitProcessor(Router, License),
		new TripProcessor(Router),
		new WheelLiftProcessor(Router),
		new WipersProcessor(Router),
		new EngineBrakeProcessor(Router),
		new OdometerProcessor(Router)
	};
	public static TelemetryProcessingService TelemetryProcessing { get; } =
		new(Settings, TelemetryProcessors);
	private static object CreateRenderModeMessage() {
		return new {
			type = "renderModeChanged",
			data = new {
				hasPro = License.HasProTier()
			}
		};
	}

	static AppServices ( ) {
		StreamDeckForwarder.InitialMessagesFactory = async ct => {
			// The palette selection for the current tier is applied first, so the palette message
			// built just below reflects it.
			await StreamDeckPaletteService.ApplySelectionAsync(
				isPro: License.HasProTier(),
				ct: ct);

			var messages = new List<object> {
				StreamDeckPaletteService.CreatePaletteChangedMessage(),
				CreateRenderModeMessage()
			};
			// All replayed snapshots share one timestamp, and processors with no snapshot yet
			// (null) are left out.
			long timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

			foreach (ITelemetryProcessor processor in TelemetryProcessors) {
				TelemetrySnapshot? snapshot = processor.GetLastSnapshot();
				if (snapshot is not null) {
					messages.Add(new { type = snapshot.Type, ts = timestamp, data = snapshot.Data });
				}
			}

			return messages.ToArray();
		};

		StreamDeckPaletteService.PaletteChanged += palette => {
			Logger.LogInformation("Palette updated. Sending to Stream Deck.");
			// The broadcast task is discarded, so the event handler does not wait for it.
			_ = StreamDeckForwarder.BroadcastAsync(StreamDeckPaletteService.CreatePaletteChangedMessage(palette));
		};

		License.Changed += ( ) => {
			// Changes raised before the license has finished initializing are ignored.
			if(!License.Initialized) {
				return;
			}
			_ = RefreshLicenseStateAsync();
		};
	}

	private static async Task RefreshLicenseStateAsync() {
		try {
			Logger.LogInformation("License state changed. Refreshing Stream Deck rendering and telemetry.");
			await StreamDeckForwarder.BroadcastAsync(CreateRenderModeMessage());
			TelemetryProcessing.RefreshSnapshots();
		}
		catch(Exception ex) {
			Logger.LogError(ex, "Failed to refresh Stream Deck license state.");
		}
	}

	public static async Task<StartResult?> EnsureStreamDeckForwarderStateAsync() {
		if(Settings.StreamDeckForwardingEnabled) {
			int port = Settings.StreamDeckWsPort;
			// The forwarder restarts only when it is stopped or its port differs from the setting;
			// for example, running on 9000 with the setting at 9000 leaves it untouched.
			if(!StreamDeckForwarder.IsRunning || StreamDeckForwarder.Port != port) {
				await StreamDeckForwarder.StopAsync();
				StartResult result = await StreamDeckForwarder.StartAsync(port);
				// The saved port is updated to the one actually bound, so the next check sees a
				// match and does not restart it again.
				if(result.PortFallbackOccurred) {
					Logger.LogWarning("Port fallback occurred: configured={ConfiguredPort}, actual={ActualPort}. Updating saved setting.", result.RequestedPort, result.ActualPort);
					Settings.StreamDeckWsPort = result.ActualPort;
				}
				return result;
			}
		}
		else {
			await StreamDeckForwarder.StopAsync();
		}
		// Null means nothing was started: either forwarding is disabled or the forwarder was
		// already running on the configured port.
		return null;
	}
}
