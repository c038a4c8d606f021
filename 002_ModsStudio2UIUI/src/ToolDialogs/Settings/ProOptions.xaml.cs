/*
 * Fills the file-association list, attaching add and remove commands to each association before
 * binding.
 */
using ModsStudio2Library.Models;
using ModsStudio2UI.UI.Commands;
using System.Linq;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.ToolDialogs.Settings;

/// <summary>
/// Interaction logic for ProOptions.xaml
/// </summary>
public partial class ProOptions
{
    #region Constructors

    public ProOptions()
    {
        InitializeComponent();

        // Select runs lazily, so the commands are attached when the list control enumerates the
        // sequence, and again on each re-enumeration.
        var fileAssociations = FileAssociationsOptions.FileAssociations.Select(fa =>
        {
            fa.AddCommand = new FileExtensionAddCommand(fa);
            fa.RemoveCommand = new FileExtensionRemoveCommand(fa);

            return fa;
        });
        this.FileAssociationOptionsList.ItemsSource = fileAssociations;
    }

    #endregion
}
