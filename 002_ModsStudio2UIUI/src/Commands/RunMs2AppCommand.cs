/*
 * Starts an executable whose relative path is the string parameter, joined to the application base
 * path.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using ModsStudio2Library.Models;

namespace ModsStudio2UI.UI.Commands
{
    public class RunMs2AppCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            // Enabled only for a string parameter that names an existing file; null or other types
            // disable the command.
            if (parameter == null || parameter is not string exeFile) {
                return false;
            }

            return File.Exists(Filesystem.BasePath + exeFile);
        }

        public void Execute(object? parameter) {
            if (parameter == null || parameter is not string exeFile) {
                return;
            }

            // UseShellExecute is false, so the file is started directly rather than through shell
            // associations.
            Process.Start(new ProcessStartInfo() { UseShellExecute = false, FileName = Filesystem.BasePath + exeFile });
        }
    }
}
