/*
 * Opens the cargo database window modally, centred on its owner, and blocks until it closes. The
 * parameter is ignored and the dialog result is discarded.
 */
using ModsStudio2UI.UI.ToolDialogs.ScsCargoEditor;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowScsCargoDatabaseCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            CargoDatabase dlg = new CargoDatabase();
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
        }
    }
}
