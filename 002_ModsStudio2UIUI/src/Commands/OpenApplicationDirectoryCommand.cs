/*
 * Opens the application base folder in Windows Explorer, which is found through the WINDIR
 * environment variable. Any exception from starting the process is swallowed.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class OpenApplicationDirectoryCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            try {
                Process.Start(Environment.GetEnvironmentVariable("WINDIR") + "\\explorer.exe", Filesystem.BasePath);
            }
            catch { }
        }
    }
}
