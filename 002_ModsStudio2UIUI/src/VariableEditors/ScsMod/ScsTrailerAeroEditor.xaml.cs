/*
 * Edits a trailer aero variable with one check box: each click writes the box's checked state into
 * the bound ScsTrailerAeroVariable.
 */
using System.Windows;
using System.Windows.Controls;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    /// <summary>
    /// Interaction logic for ScsTrailerAeroEditor.xaml
    /// </summary>
    public partial class ScsTrailerAeroEditor : UserControl
    {
        public ScsTrailerAeroEditor()
        {
            InitializeComponent();
        }

        private void CheckBoxEditor_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is ScsTrailerAeroVariable scsVar)
            {
                // The box is looked up by its Uid on each click; with any other DataContext the
                // click changes nothing.
                var checkBox = WpfHelper.FindUid(this, "CheckBoxEditor") as CheckBox;
                scsVar.SetValue(checkBox.IsChecked.Value);
            }
        }
    }
}
