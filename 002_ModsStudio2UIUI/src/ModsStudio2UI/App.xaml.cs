using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using CalneDex.Api.ModsStudio2;
using ModsStudio2Library.Utils.CalneDex.Api.ModsStudio2;
using static ModsStudio2Library.Utils.FileUtils;
using static ModsStudio2Library.Utils.Managers.ActivationManager;

namespace ModsStudio2UI
{
    /// <summary>
    /// Reads the activation before the main window opens; an activation that is no longer valid is
    /// verified again in the background and re-read when the server has answered.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
#if DEBUG
            // A Debug build runs in developer mode (the Develop tab, developer templates), before the window is made.
            AppState.Instance.DeveloperMode = true;
#endif
            try
            {
                AppState.Instance.ActivationData = ReadActivationToken(ActivationFile, TokenReadingPolicy.AllowExpired);
                AppState.Instance.ActivationValid = AppState.Instance.ActivationData?.Valid ?? false;

                if (AppState.Instance.ActivationData is not null && !AppState.Instance.ActivationData.Valid)
                {
                    var verifyingProcess = new BackgroundWorker();
                    verifyingProcess.DoWork += (o, args) =>
                    {
                        Ms2ActivationResponse response = Ms2ProUsers.VerifyProStatus(AppState.Instance.ActivationData);
                        UpdateActivationToken(ActivationFile, AppState.Instance.ActivationData, response);
                    };
                    verifyingProcess.RunWorkerCompleted += (o, args) =>
                    {
                        AppState.Instance.ActivationData = ReadActivationToken(ActivationFile, TokenReadingPolicy.AllowExpired);
                        AppState.Instance.ActivationValid = AppState.Instance.ActivationData?.Valid ?? false;
                    };
                    verifyingProcess.RunWorkerAsync();
                }
            }
            catch
            {
                // Left not activated (read-only).
            }
        }

        /// <summary>
        /// Starts the editor again with the same arguments, elevated when asked, and ends this one.
        /// </summary>
        public static void RestartApplication(bool asAdministrator)
        {
            var arguments = Environment.GetCommandLineArgs();
            var startInfo = new ProcessStartInfo(Environment.ProcessPath!)
            {
                UseShellExecute = true,
                Verb = asAdministrator ? "runas" : string.Empty
            };
            foreach (var argument in arguments[1..])
                startInfo.ArgumentList.Add(argument);
            try
            {
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // The elevation was refused: this instance goes on.
                return;
            }
            Current.Shutdown();
        }
    }
}
