using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Managers;
using ModsStudio2Library.Utils.CalneDex.Api.ModsStudio2;
using ModsStudio2UI.Models;
using ModsStudio2UILibrary.Dialogs;
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Threading;

namespace ModsStudio2UI.Utils
{
    /// <summary>
    /// Checks for a newer release on a background worker and, if one is found, shows the update
    /// dialog. The results are kept in static properties so other code can read the last outcome.
    /// </summary>
    public class VersionHelper
    {
        public static bool IsLoadingData { get; private set; } = false;
        public static Ms2Updates.ReleaseData ReleaseResponseData { get; private set; } = null!;
        public static VersionCheckData VersionData { get; private set; } = null!;
        public static bool VersionNewer { get; private set; } = false;

        public static void CheckLatestVersion(Action<bool>? onCompleted = null)
        {
            LogUtils.Write("VersionHelper: CheckLatestVersion method called");

            // Cleared only in the completed handler, after any dialog has closed, so callers see
            // it as true for the whole check.
            IsLoadingData = true;

            var backgroundWorker = new BackgroundWorker() { WorkerReportsProgress = true };

            backgroundWorker.DoWork += (o, args) =>
            {
                LogUtils.Write("CheckLatestVersion: Fetching started.");

                ReleaseResponseData = Ms2Updates.GetLatestRelease();

                if (ReleaseResponseData == null)
                {
                    return;
                }

                // The skip list is checked before the version comparison, so a skipped release
                // returns before VersionNewer is assigned in this pass.
                VersionData = Filesystem.LoadVersionCheckData();

                if (VersionData != null && VersionData.VersionsToSkip.Contains(ReleaseResponseData.Version))
                {
                    LogUtils.Write("CheckLatestVersion: Skipping version.");

                    return;
                }

                VersionNewer = VersionUtils.IsVersionNewerThanLibrary(ReleaseResponseData.Version, false);
            };

            // BackgroundWorker raises this on the thread that called RunWorkerAsync when that
            // thread has a synchronization context, so the dialog can be built here.
            backgroundWorker.RunWorkerCompleted += (o, args) =>
            {
                LogUtils.Write("CheckLatestVersion: Fetching completed.");

                if (VersionNewer)
                {
                    var changelogSb = new StringBuilder();

                    // Under the Monokai theme, a style block goes in front of the notes so their
                    // background and text match the dark theme.
                    if (OptionsManager.LoadGlobalOptions().Theme == UiThemes.Monokai)
                    {
                        changelogSb.AppendLine("<style>");
                        changelogSb.AppendLine("body { background-color: #272822; color: #F8F8F2; }");
                        changelogSb.AppendLine("</style>");
                    }

                    changelogSb.Append(ReleaseResponseData.Changelog);

                    var data = new UpdateDialogDTO(
                        null, null,
                        $"Mods Studio 2 v.{ReleaseResponseData.Version} is now available. You currently have {VersionUtils.GetMs2LibVersion()}. Would you like to learn more about this update?",
                        changelogSb.ToString(),
                        "Download", "(Installer)", ReleaseResponseData.Links.Primary,
                        "Download", "(Zip archive)", ReleaseResponseData.Links.PrimaryZip,
                        null, true, false
                    );

                    // Invoke is synchronous, so the skip choice below is saved before onCompleted
                    // runs.
                    Dispatcher.CurrentDispatcher.Invoke(() =>
                    {
                        var updateDialog = new UpdateDialog(data, AppState.Instance.Commands!.OpenUriInBrowserCommand, null)
                        {
                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
                        };

                        updateDialog.ShowDialog();

                        // Saving the version here makes later checks return early for this
                        // release.
                        if (updateDialog.UpdateDialogResult == UpdateDialogResult.SkipVersion)
                        {
                            VersionData.VersionsToSkip.Add(ReleaseResponseData.Version);
                            VersionData.Save();
                        }
                    });
                }

                IsLoadingData = false;

                onCompleted?.Invoke(VersionNewer);
            };

            backgroundWorker.RunWorkerAsync();
        }
    }
}
