/*
 * A color picker dialog that keeps two canvases in step, one showing SCS color values and one
 * plain RGB. Whichever canvas the user changes is converted into both SelectedSCSColor and
 * SelectedHSVColor. UpdateColors then writes both back to the canvases. Callers read the two
 * properties after ShowDialog returns true.
 */
using System.Windows;
using ModsStudio2Library.Types;
using ModsStudio2Library.Types.ScsMod;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI.UI.ToolDialogs;

public partial class ScsColorPicker
{
    /// <summary>
    /// True only while UpdateColors sets the canvases, because setting SelectedColor raises
    /// SelectedColorChanged again and would otherwise loop back into the handlers.
    /// </summary>
    private bool disableEvents;

    public ScsColorPicker()
    {
        InitializeComponent();
    }

    public SCSColor? SelectedSCSColor { get; set; }
    public HSVColor? SelectedHSVColor { get; set; }

    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
        Close();
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        // DialogResult is left unset, so ShowDialog returns false, although the properties keep
        // the last picked colors.
        Close();
    }

    private void ScsColorCanvas_SelectedColorChanged(object sender,
        RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
    {
        if (disableEvents)
        {
            return;
        }

        if (scsColorCanvas.SelectedColor.HasValue)
        {
            SelectedSCSColor = SCSColor.FromColor(scsColorCanvas.SelectedColor.Value.WpfToSd(), true);
            SelectedHSVColor = SelectedSCSColor!.ToHSVColor(true);
            UpdateColors();
        }
    }

    private void RgbColorCanvas_SelectedColorChanged(object sender,
        RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
    {
        if (disableEvents)
        {
            return;
        }

        if (rgbColorCanvas.SelectedColor.HasValue)
        {
            SelectedHSVColor = rgbColorCanvas.SelectedColor.Value.WpfToHsv();
            SelectedSCSColor = SCSColor.FromHSVColor(SelectedHSVColor, true);
            UpdateColors();
        }
    }

    private void UpdateColors()
    {
        disableEvents = true;
        rgbColorCanvas.SelectedColor = SelectedHSVColor!.HsvToWpf();
        scsColorCanvas.SelectedColor = SelectedSCSColor!.ToColor(true).SdToWpf();
        disableEvents = false;
    }
}
