/*
 * Registers a file extension from a FileAssociationOption with the shell through
 * AssociationUtility, but only when the app has administrator rights. Without those rights the
 * user is offered an elevated restart, and nothing is registered in this run. The outcome is only
 * appended to the log file.
 */
using AssocSupport;
using AssocSupport.Models;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands;

public class FileExtensionAddCommand(FileAssociationOption fileAssociationOption) : CommandBase, ICommand
{
    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        if (!RegistryUtils.UserHasAdministratorPrivileges())
        {
            if (MessageBox.Show(
                    "To change file associations, Mods Studio 2 needs to be run with administrator privileges." +
                    Environment.NewLine +
                    "Do you want to restart now?", "Administrator privileges required", MessageBoxButton.YesNo,
                    MessageBoxImage.Warning) ==
                MessageBoxResult.Yes)
                App.RestartApplication(true);

            return;
        }

        // A single ProgrammaticID maps the extension to the configured executable, and the name,
        // company, description and icon all come from SoftwareInformation.
        var software = new Software
        {
            Name = fileAssociationOption.SoftwareInformation.Name,
            CompanyName = fileAssociationOption.SoftwareInformation.CompanyName,
            Description = fileAssociationOption.SoftwareInformation.Description,
            Icon = fileAssociationOption.SoftwareInformation.Icon,
            Identifiers =
            {
                new ProgrammaticID
                {
                    // Every option is registered with the same XAML content type, whatever the
                    // extension; the command path joins BasePath and OpenWith with no separator,
                    // and %1 passes in the path of the opened file.
                    Type = new FileType
                    {
                        Extension = fileAssociationOption.Extension,
                        ContentType = "application/xaml+xml",
                        PerceivedType = PerceivedTypes.Document
                    },
                    Command = new ShellCommand
                        { Path = $"{Filesystem.BasePath}{fileAssociationOption.OpenWith}", Argument = "%1" },
                    Description = fileAssociationOption.FileDescription,
                    Icon = fileAssociationOption.SoftwareInformation.Icon
                }
            }
        };

        if (AssociationUtility.Register(software))
            File.AppendAllLines(Filesystem.LogFile, new[] { $"{fileAssociationOption.Extension} associated!" });
        else
            File.AppendAllLines(Filesystem.LogFile, new[] { $"ERROR: {fileAssociationOption.Extension} NOT associated!" });
    }
}
