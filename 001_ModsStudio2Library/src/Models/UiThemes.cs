namespace ModsStudio2Library.Models;

/// <summary>
/// This is the user interface colour theme. The dark theme uses the Monokai colours, so Monokai is
/// another name of Dark.
/// </summary>
public enum UiThemes {
	Light, 
	Dark,
	Monokai = Dark
}
