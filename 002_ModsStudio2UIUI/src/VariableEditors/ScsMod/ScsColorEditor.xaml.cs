/*
 * Lets the user set a color through three numeric R, G and B fields or a color picker dialog, and
 * shows it in a preview rectangle; this code-behind only updates the numeric fields and the
 * preview.
 */
using System.Windows;
using System.Windows.Media;
using ModsStudio2Library.Types.ScsMod;
using Xceed.Wpf.Toolkit;
using Color = System.Windows.Media.Color;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    /// <summary>
    ///     Interaction logic for ScsColorEditor.xaml
    /// </summary>
    public partial class ScsColorEditor
    {
        public ScsColorEditor()
        {
            InitializeComponent();
            Loaded += ScsColorEditor_Loaded;
        }

        private void ScsColorEditor_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new UI.ToolDialogs.ScsColorPicker();
            if (dlg.ShowDialog().Value)
            {
                var color = dlg.SelectedSCSColor;
                // Copying the picked components into the numeric fields keeps them in step with
                // the preview.
                dEditR.Value = (decimal)color.R;
                dEditG.Value = (decimal)color.G;
                dEditB.Value = (decimal)color.B;
                UpdateColorPreviewRectangle(color);
            }
        }

        private void ColorNumeric_ValueChanged(object sender,
            RoutedPropertyChangedEventArgs<object> e)
        {
            // Empty fields count as 0, and the preview color is built with alpha 1.
            var r = dEditR.Value ?? 0;
            var g = dEditG.Value ?? 0;
            var b = dEditB.Value ?? 0;

            var color = new SCSColor((double)r, (double)g, (double)b, 1);
            UpdateColorPreviewRectangle(color);
        }

        private void UpdateColorPreviewRectangle(SCSColor color)
        {
            var c = Utils.ColorsHelper.SdToWpf(color.ToColor(true));
            SelectedColorPreview.Fill = new SolidColorBrush(c);
        }
    }
}
