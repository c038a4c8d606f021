/*
 * Opens a string parameter through the shell, so a web URL goes to the default browser. Non-string
 * parameters are ignored, and start errors are not caught here.
 */
using System.Diagnostics;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class OpenUriInBrowserCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            if (parameter is string url) {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true, Verb = "open" });
            }
        }
    }
}
