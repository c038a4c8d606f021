/*
 * Opens the previewer launcher dialog modally, centred on its owner. The previewer executable is
 * only checked for existence here, to enable the command; this code opens the dialog rather than
 * starting the executable.
 */
using ModsStudio2Library.Models;
using ModsStudio2UI.UI.ToolDialogs;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowScsPreviewerCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return File.Exists(Filesystem.PreviewerExecutable);
        }

        public void Execute(object? parameter) {
            ScsPreviewerLauncher dlg = new ScsPreviewerLauncher();
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
        }
    }
}
