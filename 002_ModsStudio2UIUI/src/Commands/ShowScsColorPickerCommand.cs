/*
 * Opens the color picker modally and, when the user confirms, shows the selected color's string
 * form in a message box.
 */
using ModsStudio2UI.UI.ToolDialogs;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowScsColorPickerCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            ScsColorPicker dlg = new ScsColorPicker();
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var result = dlg.ShowDialog();

            // ShowDialog returns false when the dialog is cancelled or closed, so no message
            // appears.
            if (result.Value) {
                MessageBox.Show(dlg.SelectedSCSColor.ToString());
            }
        }
    }
}
