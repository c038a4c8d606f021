/*
 * Lets a developer pick an XML file holding a serialized vehicle variable and shows the C# source
 * generated from it in the result box.
 */
using ModsStudio2Library.Converters.Develop;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Utils.ScsMod;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.ToolDialogs.DeveloperTools;

/// <summary>
/// Interaction logic for CSharpCodeGenerator.xaml
/// </summary>
public partial class CSharpCodeGenerator : Window
{
    public CSharpCodeGenerator()
    {
        InitializeComponent();
    }
    private void ConvertVehicleXMLButton_Click(object sender, RoutedEventArgs e)
    {
        var fileOpenDialog = new System.Windows.Forms.OpenFileDialog();
        // Cancelling the dialog leaves the result box unchanged.
        if (fileOpenDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            var text = File.ReadAllText(fileOpenDialog.FileName);
            var variable = text.XmlDeserialize<Variable>();
            // The direct cast requires the file to contain a vehicle variable; any other Variable
            // subtype makes it throw InvalidCastException, which this handler does not catch.
            var converted = ScsVehicleVariableConverter.ToCSharp((ScsVehicleVariable)variable);
            ResultTextBox.Text = converted;
        }
    }
}
