/*
 * Removes the shell file association registered for a FileAssociationOption; like the add command,
 * it needs administrator rights and logs the result.
 */
using AssocSupport;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands;

public class FileExtensionRemoveCommand(FileAssociationOption fileAssociationOption) : CommandBase, ICommand
{
    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        // Without elevation the user is offered a restart, and the method returns without changing
        // anything.
        if (!RegistryUtils.UserHasAdministratorPrivileges())
        {
            if (MessageBox.Show(
                    "To change file associations, Mods Studio 2 needs to be run with administrator privileges." +
                    Environment.NewLine +
                    "Do you want to restart now?", "Administrator privileges required",
                    MessageBoxButton.YesNo, MessageBoxImage.Warning) ==
                MessageBoxResult.Yes)
                App.RestartApplication(true);

            return;
        }

        // Unregistration is keyed by software name and company, not by extension; the extension
        // appears only in the log line.
        if (AssociationUtility.Unregister(fileAssociationOption.SoftwareInformation.Name,
                fileAssociationOption.SoftwareInformation.CompanyName))
            File.AppendAllLines(Filesystem.LogFile, new[] { $"{fileAssociationOption.Extension} association removed!" });
        else
            File.AppendAllLines(Filesystem.LogFile,
                new[] { $"ERROR: {fileAssociationOption.Extension} association NOT removed!" });
    }
}
