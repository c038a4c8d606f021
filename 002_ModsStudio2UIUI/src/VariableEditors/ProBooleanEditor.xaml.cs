/*
 * Passes a ProBooleanVariable its new value on each checkbox click. The checked state is read from
 * the control returned by WpfHelper.FindUid for "CheckBoxEditor", not from the event sender.
 */
using ModsStudio2Library.Models.Variables.ProVariables;
using ModsStudio2UI.Utils;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors
{
    /// <summary>
    /// Interaction logic for ProBooleanEditor.xaml
    /// </summary>
    public partial class ProBooleanEditor : UserControl
    {
        public ProBooleanEditor()
        {
            InitializeComponent();
        }

        private void CheckBoxEditor_Click(object sender, RoutedEventArgs e)
        {
            // With any other DataContext, the click changes nothing in the model.
            if (DataContext is ProBooleanVariable variable)
            {
                var checkbox = WpfHelper.FindUid(this, "CheckBoxEditor") as CheckBox;
                variable.SetValue(checkbox!.IsChecked!.Value);
            }
        }
    }
}
