/*
 * Starts the UV exporter executable directly, without the shell. The command is enabled only while
 * the UvExporterExecutable file exists on disk.
 */
using ModsStudio2Library.Models;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.IO;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowScsUVExporterCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return File.Exists(Filesystem.UvExporterExecutable);
        }

        public void Execute(object? parameter) {
            Process.Start(new ProcessStartInfo() { UseShellExecute = false, FileName = Filesystem.UvExporterExecutable });
        }
    }
}
