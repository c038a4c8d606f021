/*
 * Converts an image file into the build directory in the requested output format, optionally
 * blending an overlay image onto it. Source and OverlaySource are resolved by variable
 * substitution alone, while Destination lies under Env.TempModBuildDirectory. When the source
 * extension already matches the output format and no overlay applies, the file is copied
 * unchanged. Otherwise it is loaded, overlaid if needed, and saved as DDS or JPG.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudioLib.Files;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class ImportImage : Action
{
    #region Public Fields

    public string Destination;

    public OutputImageFormat OutputFormat;

    public string OverlaySource;

    public string OverlayTransparency;

    public string Source;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);

        var imagePath = FileUtils.LocalPath(template.Variables.ProcessVariables(Source));
        // A missing source stops the build with a BuildException that names both the template and
        // this action.
        if (!File.Exists(imagePath))
        {
            throw new BuildException("Image source file missing: " + Source, template, this);
        }

        var destinationPath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                              template.Variables.ProcessVariables(Destination));
        var tempImageDir = template.Variables.GetString("Env.TempImageDirectory");

        // Images with the ScsIconImage preset keep their own DDS export format. All other images
        // take a non-blank Env.DdsExportFormat.
        if (OutputFormat.Preset != ImagePresets.ScsIconImage)
        {
            var ddsExportFormat = template.Variables.GetString("Env.DdsExportFormat");
            if (!string.IsNullOrWhiteSpace(ddsExportFormat))
            {
                OutputFormat.DdsExportFormat = ddsExportFormat;
            }
        }

        var overlayPath = !string.IsNullOrWhiteSpace(OverlaySource)
            ? FileUtils.LocalPath(template.Variables.ProcessVariables(OverlaySource))
            : "";

        // The temp image folder is created before any DDS load or save that receives it.
        if (!Directory.Exists(tempImageDir))
        {
            Directory.CreateDirectory(tempImageDir);
        }

        // Parsing uses the current culture. If the text is empty or cannot be parsed, opacity
        // stays 0, which disables the overlay even when OverlaySource is set.
        float.TryParse(OverlayTransparency, out float opacty);
        bool hasOverlay = !string.IsNullOrWhiteSpace(overlayPath) && opacty > 0;

        var inputExt = Path.GetExtension(imagePath);
        // The enum name gives, for example, ".Dds" or ".Jpg", which is compared to the extension
        // ignoring case. So a .dds file going to Dds with no overlay is copied over the
        // destination, while a .jpeg file going to Jpg is re-encoded because ".jpeg" differs from
        // ".Jpg".
        if (string.Equals("." + OutputFormat.Format, inputExt, StringComparison.OrdinalIgnoreCase) && !hasOverlay)
        {
            File.Copy(imagePath, destinationPath, true);
            return;
        }

        Image? image;

        // The extension match ignores case here, like the copy check above, so ".PNG"
        // is loaded as ".png".
        switch (inputExt.ToLowerInvariant())
        {
            case ".dds":
                image = Dds.ImageFromDds(imagePath, tempImageDir);
                break;
            case ".png":
            case ".jpg":
            case ".jpeg":
            case ".bmp":
                image = Image.FromFile(imagePath);
                break;
            // Only DDS and the four listed raster extensions can be loaded. Any other extension
            // throws.
            default:
                throw
                    new NotImplementedException("Cannot load images with extension: " + inputExt);
        }

        if (hasOverlay)
        {
            // The blended result replaces the loaded image for the save step.
            image = Dds.ImageWithOverlay(image, overlayPath, opacty);
        }

        // As with loading, only Dds and Jpg outputs are written.
        switch (OutputFormat.Format)
        {
            case ImageFormats.Dds:
                Dds.ImageToDds(image, destinationPath, OutputFormat, tempImageDir);
                break;
            case ImageFormats.Jpg:
                image.Save(destinationPath, ImageFormat.Jpeg);
                break;
            default:
                throw
                    new NotImplementedException(
                        "ImageFormat is not implemented.");
        }

        image.Dispose();
    }

    #endregion Public Methods
}
