namespace ModsStudio2Library.Utils.Extensions;

public static class DirectoryExtensions
{
    /// <summary>
    /// Copies the folder's files and subfolders into the destination folder, creating it as
    /// needed. An existing file is replaced only with overwrite, else File.Copy throws.
    /// </summary>
    public static void CopyDirectory(this DirectoryInfo source, string destination, bool overwrite)
    {
        Directory.CreateDirectory(destination);

        foreach (var file in source.GetFiles())
            file.CopyTo(Path.Combine(destination, file.Name), overwrite);

        foreach (var directory in source.GetDirectories())
            directory.CopyDirectory(Path.Combine(destination, directory.Name), overwrite);
    }

    /// <summary>
    /// Empties the folder at this path (its files and subfolders); a missing folder is left alone.
    /// </summary>
    public static void Clear(this string directoryPath)
    {
        var directory = new DirectoryInfo(directoryPath);
        if (!directory.Exists) return;
        foreach (var file in directory.GetFiles()) file.Delete();
        foreach (var folder in directory.GetDirectories()) folder.Delete(true);
    }
}
