/*
 * Opens the core error log with its shell-associated program and is enabled only while the log
 * file exists.
 */
using ModsStudio2Library.Models;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowErrorLogCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return File.Exists(Filesystem.CoreErrorLogFile);
        }

        public void Execute(object? parameter) {
            // UseShellExecute must be true so that a non-executable file opens through its file
            // association.
            var processStartInfo = new ProcessStartInfo(Filesystem.CoreErrorLogFile) {
                UseShellExecute = true
            };

            Process.Start(processStartInfo);
        }
    }
}
