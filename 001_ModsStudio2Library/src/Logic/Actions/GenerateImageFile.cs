/*
 * Creates an image of size Dimension filled with a single colour and writes it under the build
 * directory as DDS or JPG. Fill names a colour variable in square brackets; for example, "[Paint]"
 * looks up the variable Paint. Any other text, or a variable that is not an ScsColorVariable,
 * leaves the image transparent.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Types.ScsMod;
using ModsStudioLib.Files;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class GenerateImageFile : Action
{
    #region Public Fields

    public string Destination;

    public Size Dimension;

    public string Fill;

    public OutputImageFormat OutputFormat;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);

        var path = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                   template.Variables.ProcessVariables(Destination));
        var tempDir = template.Variables.GetString("Env.TempImageDirectory");

        var ddsExportFormat = template.Variables.GetString("Env.DdsExportFormat");
        // A non-blank Env.DdsExportFormat replaces the DDS export format given by the template.
        if (!string.IsNullOrWhiteSpace(ddsExportFormat))
        {
            OutputFormat.DdsExportFormat = ddsExportFormat;
        }

        var useColour = Color.Transparent;
        if (Fill.StartsWith('[') && Fill.EndsWith(']'))
        {
            // Trim removes every leading and trailing bracket before the variable lookup.
            var colorVar = template.Variables.GetValue(Fill.Trim('[', ']')) as ScsColorVariable;
            if (colorVar != null)
            {
                // The variable's R, G and B are passed as doubles with alpha fixed at 1.
                var fillColor = new SCSColor((double)colorVar.R, (double)colorVar.G, (double)colorVar.B, 1d);
                useColour = fillColor.ToColor(true);
            }
        }

        // Bitmap throws when either dimension is zero or negative.
        var img = new Bitmap(Dimension.Width, Dimension.Height);
        using (var g = Graphics.FromImage(img))
        {
            g.Clear(useColour);
        }

        // Only Dds and Jpg outputs are handled. Any other format throws.
        switch (OutputFormat.Format)
        {
            case ImageFormats.Dds:
                Dds.ImageToDds(img, path, OutputFormat, tempDir);
                break;
            case ImageFormats.Jpg:
                img.Save(path, ImageFormat.Jpeg);
                break;
            default:
                throw
                    new NotImplementedException(
                        "ImageFormat is not implemented.");
        }
        img.Dispose();
    }

    #endregion Public Methods
}
