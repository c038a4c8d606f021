/*
 * Opens the vehicle database window modally, centred on its owner, and blocks until it closes. The
 * parameter is ignored.
 */
using ModsStudio2UI.UI.ToolDialogs.ScsVehicleDatabase;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowScsVehicleDatabaseCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            ScsVehicles dlg = new ScsVehicles();
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
        }
    }
}
