/*
 * Downloads each listed file from a fixed GitHub repository to its local path, updates the
 * matching record in the shared downloaded-XML list, saves that list, and then deletes the listed
 * local files. Downloads run one at a time, and the calling thread waits for each one to finish.
 * An UpdateDialog passed as the parameter is closed at the end.
 */
using ModsStudio2Library.Utils.GitHub;
using ModsStudio2UILibrary.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ModsStudio2UI.UI.Commands
{
    public class UpdateVehicleXmlsCommand : CommandBase, System.Windows.Input.ICommand
    {
        private List<GitHubFileInfo> _filesToUpdate;
        private List<GitHubFileInfo> _filesToDelete;
        private GitHubRepoUtility _repo;

        public UpdateVehicleXmlsCommand(List<GitHubFileInfo> filesToUpdate, List<GitHubFileInfo> filesToDelete)
        {
            // Null lists become empty ones, so both loops run without null checks.
            _filesToUpdate = filesToUpdate ?? new List<GitHubFileInfo>();
            _filesToDelete = filesToDelete ?? new List<GitHubFileInfo>();
            _repo = new GitHubRepoUtility("ZalreTra", "ModsStudio2XML");
        }

        /// <summary>Set once the files were replaced, so a declined update can be told from a done one.</summary>
        public bool Executed { get; private set; }

        /// <summary>
        /// Only pending downloads enable the command; deletions alone do not.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return _filesToUpdate is not null && _filesToUpdate.Count > 0;
        }

        public void Execute(object parameter)
        {
            foreach (GitHubFileInfo file in _filesToUpdate)
            {
                // Waited for on a worker thread, so the records below are updated only for files
                // that were downloaded; a failed download is logged and keeps its old record.
                try
                {
                    Task.Run(() => _repo.DownloadFileAsync(file.Path, file.LocalPath)).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    AppState.Instance.Log($"Could not download file: {file}{Environment.NewLine}{ex.Message}");
                    continue;
                }
                // Records are matched by local path, and a downloaded file that has no record gets
                // none added.
                GitHubFileInfo entry = AppState.Instance.DownloadedXmls.FirstOrDefault(v => v.LocalPath == file.LocalPath);

                // The record is changed in place on the shared list, so the Save below writes it.
                if (entry is not null)
                {
                    entry.OldSha = string.Empty;
                    entry.Sha = file.Sha;
                    entry.Path = file.Path;
                    entry.Type = file.Type;
                }
            }

            // Saved once after all downloads, even if every download failed.
            AppState.Instance.DownloadedXmls.Save();

            // Deletions run whatever the downloads did; each failure is logged and skipped.
            foreach (GitHubFileInfo file in _filesToDelete)
            {
                try
                {
                    System.IO.File.Delete(file.LocalPath);
                }
                catch (Exception ex)
                {
                    AppState.Instance.Log($"Could not delete file: {file}{Environment.NewLine}{ex.Message}");
                }
            }

            // Set after both loops finish, even when some downloads or deletes were only logged.
            Executed = true;

            // When no dialog is passed, nothing is closed.
            if (parameter is UpdateDialog dlg)
            {
                dlg.Close();
            }
        }
    }
}
