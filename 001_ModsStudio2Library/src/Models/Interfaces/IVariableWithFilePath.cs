namespace ModsStudio2Library.Models.Interfaces;

/// <summary>
/// This is a variable bound to a file inside the extracted zip.
/// </summary>
public interface IVariableWithFilePath
{
    /// <summary>
    /// The location of the file relative to the root of the extracted zip.
    /// </summary>
    string FilePath { get; set; }
}
