namespace ModsStudio2Library.Utils.GitHub;

/// <summary>
/// A file or folder of a GitHub repository, with the local copy it was downloaded to. OldSha keeps
/// the hash of the local copy while it is older than Sha.
/// </summary>
public class GitHubFileInfo
{
    /// <summary>Path inside the repository, with '/' separators.</summary>
    public string Path { get; set; }

    public string Sha { get; set; }

    /// <summary>"blob" for a file, "tree" for a folder.</summary>
    public string Type { get; set; }

    public string LocalPath { get; set; }

    public string OldSha { get; set; }

    /// <summary>Name of the file without its folder and extension.</summary>
    public string FileName => System.IO.Path.GetFileNameWithoutExtension(Path);

    public string Extension => System.IO.Path.GetExtension(Path);

    public override string ToString() => LocalPath ?? Path;
}
