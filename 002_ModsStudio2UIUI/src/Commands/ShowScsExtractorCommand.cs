/*
 * Opens the extractor window modally, centred on its owner, and returns once it closes. The
 * parameter is ignored.
 */
using ModsStudio2UI.UI.ToolDialogs;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowScsExtractorCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            ScsExtractor dlg = new ScsExtractor();
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
        }
    }
}
