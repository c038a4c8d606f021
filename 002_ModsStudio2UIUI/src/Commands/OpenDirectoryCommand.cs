/*
 * Opens the folder given as a string parameter in Windows Explorer, which is found through WINDIR.
 * Non-string parameters do nothing, and failures to start Explorer are ignored.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class OpenDirectoryCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            if (parameter is string directory) {
                try {
                    var windir = Environment.GetEnvironmentVariable("WINDIR");
                    Process.Start($"{windir}\\explorer.exe", directory);
                } catch { }
            }
        }
    }
}
