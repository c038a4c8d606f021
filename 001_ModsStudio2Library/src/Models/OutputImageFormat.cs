namespace ModsStudio2Library.Models;

/// <summary>
/// How an image action writes its image: the file format, the preset and, for DDS, the texconv
/// pixel format (one of the DdsExportFormat names unless the environment gives another).
/// </summary>
public class OutputImageFormat
{
    public ImageFormats Format { get; set; } = ImageFormats.Dds;

    public ImagePresets Preset { get; set; } = ImagePresets.Default;

    public string DdsExportFormat { get; set; } = Models.DdsExportFormat.DXT5.ToString();
}
