namespace ModsStudio2Library.Models;

/// <summary>
/// This is the user interface colour theme.
/// </summary>
public enum UiThemes {
	Light, 
	Dark,
	Monokai
}
