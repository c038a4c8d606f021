namespace ModsStudio2Library.Utils;

/// <summary>
/// The program files the suite starts. The SCS tools sit in the Externals folder of the program.
/// </summary>
public static class ApplicationExecutables
{
    public const string ModsStudio2UI = "ModsStudio2UI.exe";
    public const string ModsStudio2TobjEditor = "ModsStudio2TobjEditor.exe";

    public static string SCSPacker => Path.Combine(FileUtils.BasePath, "Externals", "scs_packer.exe");
    public static string SCSExtractorOld => Path.Combine(FileUtils.BasePath, "Externals", "scs_extractor.exe");
}
