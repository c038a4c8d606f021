/*
 * Stores the checkbox state in the bound TwoOptionsVariable each time the box is clicked, finding
 * the checkbox by its Uid rather than through the event sender; other DataContext types are
 * ignored.
 */
using System.Windows;
using System.Windows.Controls;
using ModsStudio2Library.Models.Variables;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI.UI.VariableEditors
{
    public partial class TwoOptionsEditor : UserControl
    {
        public TwoOptionsEditor()
        {
            InitializeComponent();
        }

        private void CheckBoxEditor_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is TwoOptionsVariable input)
            {
                var checkbox = WpfHelper.FindUid(this, "CheckBoxEditor") as CheckBox;
                input.SetValue(checkbox.IsChecked.Value);
            }
        }
    }
}
