namespace ModsStudio2Library.Models;

/// <summary>
/// A source path and the target path it goes to.
/// </summary>
public class STPair
{
    public string Source { get; set; }

    public string Target { get; set; }
}
