using SELDANOR.ScsTelemetryApp.Services;

namespace SELDANOR.ScsTelemetryApp;

/// <summary>
/// The tray icon belongs to the WinUI shell, so it is built only with the shell.
/// </summary>
public static partial class AppServices {
	public static TrayService Tray { get; } = new();
}
