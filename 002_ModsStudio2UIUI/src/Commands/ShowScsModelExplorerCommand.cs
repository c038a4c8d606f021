/*
 * Starts the model explorer executable directly, without the shell. The command is enabled only
 * while that executable file exists.
 */
using ModsStudio2Library.Models;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.IO;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowScsModelExplorerCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return File.Exists(Filesystem.ModelExplorerExecutable);
        }

        public void Execute(object? parameter) {
            Process.Start(new ProcessStartInfo() { UseShellExecute = false, FileName = Filesystem.ModelExplorerExecutable });
        }
    }
}
