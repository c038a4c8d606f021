/*
 * Creates the UV exports folder at startup, and appends the message and stack trace of any
 * exception left unhandled on the UI dispatcher to the UV error log.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;

namespace ModsStudio2UVExporter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            File.AppendAllText(Filesystem.UvErrorLogFile, e.Exception.Message);
            File.AppendAllText(Filesystem.UvErrorLogFile, e.Exception.StackTrace);
            // Marking it handled stops WPF from shutting the application down.
            e.Handled = true;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Filesystem.CreateUVExportsDirectory();
        }
    }

}
