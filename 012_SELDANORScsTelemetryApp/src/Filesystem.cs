/*
 * Defines the app's data root as a fixed subfolder of the user's local application data folder.
 */
namespace SELDANOR.ScsTelemetryApp;

internal static class Filesystem {
	public static string AppDataRoot { get; } = Path.Combine(
		Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
		"Contoso Works",
		"SCS Telemetry App"
	);
}
