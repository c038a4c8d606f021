using ModsStudio2Library.Utils.Extensions;
using System.Collections.Generic;
using System.IO;

namespace ModsStudio2UI.Models;

/// <summary>
/// What the version check remembers between runs: the releases the user chose to skip.
/// </summary>
public class VersionCheckData
{
    public List<string> VersionsToSkip { get; set; } = new List<string>();

    public void Save()
    {
        Directory.CreateDirectory(Filesystem.ModsStudio2DocumentsFolder);
        File.WriteAllText(Filesystem.VersionCheckFilePath, this.XmlSerialize());
    }
}
