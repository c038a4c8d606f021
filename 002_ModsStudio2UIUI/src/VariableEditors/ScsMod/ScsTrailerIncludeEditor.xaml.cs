/*
 * Writes the checkbox state into the bound ScsTrailerIncludeVariable on each click; when the
 * DataContext is any other type the click changes nothing.
 */
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2UI.Utils;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    /// <summary>
    /// Interaction logic for ScsTrailerIncludeEditor.xaml
    /// </summary>
    public partial class ScsTrailerIncludeEditor : UserControl
    {
        public ScsTrailerIncludeEditor()
        {
            InitializeComponent();
        }

        private void CheckBoxEditor_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is ScsTrailerIncludeVariable var)
            {
                CheckBox checkbox = WpfHelper.FindUid(this, "CheckBoxEditor") as CheckBox;

                // IsChecked is a nullable bool, so reading Value throws if the checkbox is ever in
                // its indeterminate (null) state.
                var.SetValue(checkbox.IsChecked.Value);
            }
        }
    }
}
