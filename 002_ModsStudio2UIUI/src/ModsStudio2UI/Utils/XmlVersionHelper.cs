/*
 * Checks the locally downloaded vehicle XML files against the GitHub repository by comparing each
 * file's SHA with the one recorded when it was downloaded. CheckXmlVersion sorts the downloaded
 * records into files to update and files to delete, then runs or offers an
 * UpdateVehicleXmlsCommand and reports a count to a callback. UpdateFile makes the same comparison
 * for a single vehicle and downloads that file directly. Both read and change
 * AppState.Instance.DownloadedXmls, the shared record of each file's repository path, local path
 * and SHA.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.GitHub;
using ModsStudio2UI.UI.Commands;
using ModsStudio2UILibrary.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace ModsStudio2UI.Utils
{
    /// <summary>
    /// Compares the downloaded vehicle XML files with the XML repository: files changed there are
    /// updated, files gone from it are deleted, as the update behaviour says (ask, do it, or
    /// nothing).
    /// </summary>
    public static class XmlVersionHelper
    {
        /// <summary>
        /// Being async void, this cannot be awaited; callers learn the outcome only from
        /// onCompleted, which is invoked at the end, with 0 when nothing changed or the update was
        /// declined.
        /// </summary>
        public static async void CheckXmlVersion(UpdateBehavior updateBehavior, Action<int>? onCompleted = null)
        {
            var filesToUpdate = new List<GitHubFileInfo>();
            var filesToDelete = new List<GitHubFileInfo>();

            // Nothing, or an empty download list, skips the network request; both lists stay
            // empty, so the callback gets 0.
            if (updateBehavior != UpdateBehavior.Nothing && !AppState.Instance.DownloadedXmls.IsEmpty)
            {
                try
                {
                    // The listing runs on a thread-pool thread, and the await resumes on the
                    // caller's context, so when called from the UI thread the loop and the dialog
                    // run there.
                    var repoFiles = await Task.Run(() => new GitHubRepoUtility("ZalreTra", "ModsStudio2XML").GetAllFilesAndFoldersAsync());
                    foreach (var downloaded in AppState.Instance.DownloadedXmls)
                    {
                        // Files are matched by repository path: a missing path means the file is
                        // gone from the repository, and a different SHA means it has changed
                        // there.
                        var repoFile = repoFiles.FirstOrDefault(f => f.Path == downloaded.Path);
                        if (repoFile == null)
                        {
                            filesToDelete.Add(downloaded);
                        }
                        else if (repoFile.Sha != downloaded.Sha)
                        {
                            // The repository entry is what gets queued, carrying the local
                            // destination and the previous SHA taken from the downloaded record.
                            repoFile.LocalPath = downloaded.LocalPath;
                            repoFile.OldSha = downloaded.Sha;
                            filesToUpdate.Add(repoFile);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure is only logged; any files already sorted stay in the lists and are
                    // still offered.
                    LogUtils.Write("XmlVersionHelper: " + ex.Message);
                }
            }

            var totalCount = filesToUpdate.Count + filesToDelete.Count;
            if (totalCount > 0)
            {
                var command = new UpdateVehicleXmlsCommand(filesToUpdate, filesToDelete);
                // Auto runs the command without asking; any other behaviour shows the dialog,
                // which is given the command to run if the user accepts.
                if (updateBehavior == UpdateBehavior.Auto)
                {
                    command.Execute(null);
                }
                else
                {
                    var data = new UpdateDialogDTO(
                        "XML files", null,
                        $"{filesToUpdate.Count} vehicle XML file(s) have a newer version and {filesToDelete.Count} were removed from the repository. Update them now?",
                        string.Join("<br/>", filesToUpdate.Concat(filesToDelete).Select(f => f.Path)),
                        null, null, null, null, null, null,
                        null, false, true);
                    var dialog = new UpdateDialog(data, AppState.Instance.Commands.OpenUriInBrowserCommand, command)
                    {
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };
                    dialog.ShowDialog();
                }

                // Declined: nothing was replaced.
                if (!command.Executed)
                    totalCount = 0;
            }

            // Example: 2 changed and 1 removed give 3 when the command ran, and 0 when it was
            // declined.
            onCompleted?.Invoke(totalCount);
        }

        /// <summary>
        /// Downloads the repository's current copy of a downloaded vehicle's XML file when it
        /// differs from the local one. False when the file is not a downloaded one or is current.
        /// </summary>
        public static async Task<bool> UpdateFile(ScsVehicleVariable vehicle)
        {
            // A vehicle is matched to its downloaded record by file path, so a vehicle loaded from
            // any other file returns false without a request.
            var downloaded = AppState.Instance.DownloadedXmls.FirstOrDefault(v => v.LocalPath == vehicle.FilePath);
            if (downloaded == null)
                return false;

            try
            {
                var repo = new GitHubRepoUtility("ZalreTra", "ModsStudio2XML");
                // The full repository listing is fetched to learn the current SHA of this one
                // file.
                var repoFile = (await repo.GetAllFilesAndFoldersAsync()).FirstOrDefault(f => f.Path == downloaded.Path);
                if (repoFile == null || repoFile.Sha == downloaded.Sha)
                    return false;

                await repo.DownloadFileAsync(repoFile.Path, downloaded.LocalPath);
                // The record is updated and saved only after the download has finished, so a
                // failed download keeps the old SHA and the file is found changed again next time;
                // the cleared OldSha means no change is pending.
                downloaded.Sha = repoFile.Sha;
                downloaded.OldSha = string.Empty;
                AppState.Instance.DownloadedXmls.Save();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, network or file, ends in false, the same result as a file that is
                // already current.
                LogUtils.Write("XmlVersionHelper: " + ex.Message);
                return false;
            }
        }
    }
}
