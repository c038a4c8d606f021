/*
 * Runs the core executable from the working directory in its own visible console window, passing a
 * string parameter as the arguments. The command blocks until the core exits.
 */
using System.Diagnostics;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class OpenCoreConsoleCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            ProcessStartInfo coreInfo = new ProcessStartInfo("ModsStudio2Core.exe");

            coreInfo.CreateNoWindow = false;
            coreInfo.WindowStyle = ProcessWindowStyle.Normal;
            coreInfo.UseShellExecute = false;
            coreInfo.RedirectStandardError = false;
            coreInfo.RedirectStandardOutput = false;

            if (parameter is string p) {
                coreInfo.Arguments = p;
            }

            if (AppState.Instance.AttachCoreDebugger) {
                // Appended after any parameter arguments. With no string parameter, Arguments is
                // empty, so the result is " -x".
                coreInfo.Arguments += " -x";
            }

            var p0 = Process.Start(coreInfo);
            if (p0 != null) {
                // WaitForExit blocks the calling thread until the core closes. CanExecute states,
                // several of which test for files, are re-evaluated only after that.
                p0.WaitForExit();
                AppState.Instance.Commands.RefreshCanExecute();
            }
        }
    }
}
