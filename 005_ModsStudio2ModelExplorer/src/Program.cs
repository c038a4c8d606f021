/*
 * Application entry point that registers a Startup handler and sets MainWindow.xaml as the startup
 * window before running. At startup the stored activation token is read, which sets AppState's
 * initial activation flag. When a token exists but is not valid, a BackgroundWorker checks its
 * status and updates the stored token, then the token is read again. Setting ActivationValid after
 * that check raises the notification MainWindow listens to. Any exception during the synchronous
 * startup reads leaves the app in read-only mode.
 */
using System;
using System.ComponentModel;
using System.Windows;

using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Managers;
using ModsStudio2Library.Utils.CalneDex.Api.ModsStudio2;

using CalneDex.Api.ModsStudio2;

using static ModsStudio2Library.Utils.FileUtils;
using static ModsStudio2Library.Utils.Managers.ActivationManager;

namespace ModsStudio2ModelExplorer
{
    public class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // AllowExpired lets an expired token still be read, so it can be rechecked below;
                // with no data, ?? false keeps the app read-only.
                AppState.Instance.ActivationData = ReadActivationToken(ActivationFile, TokenReadingPolicy.AllowExpired);
                AppState.Instance.ActivationValid = AppState.Instance.ActivationData?.Valid ?? false;
                            
                // No token means no background check, and a token that is already valid is not
                // rechecked.
                if (AppState.Instance.ActivationData is not null && !AppState.Instance.ActivationData.Valid)
                {
                    BackgroundWorker verifyingProcess = new()
                    {
                        WorkerReportsProgress = true
                    };
                    
                    // DoWork runs on a thread-pool thread, so the status request doesn't block
                    // startup; an exception here does not reach the surrounding catch and is
                    // handed to RunWorkerCompleted instead.
                    verifyingProcess.DoWork += (o, args) =>
                    {
                        Ms2ActivationResponse response = Ms2ProUsers.VerifyProStatus(AppState.Instance.ActivationData);
                        UpdateActivationToken(ActivationFile, AppState.Instance.ActivationData, response);
                    };

                    // Started from the UI thread, this completion handler runs there too, so the
                    // property change reaches MainWindow's subscription on the UI thread, whether
                    // or not DoWork failed.
                    verifyingProcess.RunWorkerCompleted += (o, args) =>
                    {
                        // Re-read to pick up the update without causing any user input to be lost
                        AppState.Instance.ActivationData = ReadActivationToken(ActivationFile, TokenReadingPolicy.AllowExpired);
                        AppState.Instance.ActivationValid = AppState.Instance.ActivationData?.Valid ?? false;
                    };
                    verifyingProcess.RunWorkerAsync();
                }
            }
            catch
            {
                // Don't do anything on exception, leave it invalid (Read-Only)
            }
        }

        /// <summary>
        /// WPF raises Startup before it creates the StartupUri window, so activation is set before
        /// MainWindow's constructor reads it.
        /// </summary>
        public void InitializeComponent()
        {
            Startup += new StartupEventHandler(Application_Startup);
            StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
        }

        /// <summary>
        /// WPF requires the UI thread to be single-threaded apartment, so Main must carry this
        /// attribute.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            App app = new ();
            app.InitializeComponent();
            app.Run();
        }
    }
}
