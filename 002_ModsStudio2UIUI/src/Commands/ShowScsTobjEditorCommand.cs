/*
 * Starts the tobj editor, located as ApplicationExecutables.ModsStudio2TobjEditor appended to the
 * base path, directly without the shell. The command is enabled only while that file exists.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowScsTobjEditorCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return File.Exists(Filesystem.BasePath + ApplicationExecutables.ModsStudio2TobjEditor);
        }

        public void Execute(object? parameter) {
            Process.Start(new ProcessStartInfo() { UseShellExecute = false, FileName = Filesystem.BasePath + ApplicationExecutables.ModsStudio2TobjEditor });
        }
    }
}
