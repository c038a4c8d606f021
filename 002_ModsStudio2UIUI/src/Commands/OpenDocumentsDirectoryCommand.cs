/*
 * Opens the FileUtils documents folder in Windows Explorer, which is located through the WINDIR
 * variable. The parameter is unused, and any exception from starting the process is swallowed.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2UI.UI.Commands
{
    public class OpenDocumentsDirectoryCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            try {
                Process.Start($"{Environment.GetEnvironmentVariable("WINDIR")}\\explorer.exe", FileUtils.ModsStudio2DocumentsFolder);
            }
            catch { }
        }
    }
}
