/*
 * Opens the currently selected template's folder in Explorer. The folder is Filesystem.BasePath
 * joined by plain concatenation with SelectedTemplateBasePath, which template loading stores
 * without leading backslashes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using ModsStudio2Library.Models;

namespace ModsStudio2UI.UI.Commands
{
    public class OpenTemplateDirectoryCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            // Enabled only when a template path has been set and the resolved folder exists on
            // disk.
            if (string.IsNullOrWhiteSpace(AppState.Instance.SelectedTemplateBasePath)) {
                return false;
            }

            if (!System.IO.Directory.Exists(Path.GetFullPath(Filesystem.BasePath + AppState.Instance.SelectedTemplateBasePath))) {
                return false;
            }

            return true;
        }

        public void Execute(object? parameter) {
            try {
                // GetFullPath resolves the joined string to an absolute, normalised path before it
                // is handed to Explorer.
                string projectDir = Path.GetFullPath(Filesystem.BasePath + AppState.Instance.SelectedTemplateBasePath);
                var windir = Environment.GetEnvironmentVariable("WINDIR");
                Process.Start($"{windir}\\explorer.exe", projectDir);
            } catch { }
        }
    }
}
