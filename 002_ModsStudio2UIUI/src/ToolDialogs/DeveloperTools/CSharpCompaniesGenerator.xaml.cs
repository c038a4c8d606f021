/*
 * Scans a chosen folder tree for a directory named "company", reads each .sui file directly inside
 * it as a company, stamps every company with the chosen group, and joins the generated C# for all
 * of them into the result box.
 */
using ModsStudio2Library.Converters.Develop;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Utils.ScsMod;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.ToolDialogs.DeveloperTools;

/// <summary>
/// Interaction logic for CSharpCompaniesGenerator.xaml
/// </summary>
public partial class CSharpCompaniesGenerator : Window
{
    public CSharpCompaniesGenerator()
    {
        InitializeComponent();
    }
    private void GenerateButton_Click(object sender, RoutedEventArgs e)
    {
        var stringBuilder = new StringBuilder();
        var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
        if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            // A blank or whitespace-only group box falls back to "Default".
            var group = string.IsNullOrWhiteSpace(GroupTextBox.Text) ? "Default" : GroupTextBox.Text;
            var rootDirectory = new DirectoryInfo(folderDialog.SelectedPath);
            // Only the first "company" directory in enumeration order is used; any other directory
            // with that name deeper in the tree is ignored.
            var dir = rootDirectory.GetDirectories("company", SearchOption.AllDirectories).FirstOrDefault();
            if (dir == null)
            {
                // Returning here keeps the previous result text, whereas cancelling the dialog
                // clears it, because the assignment below then runs with an empty builder.
                return;
            }

            // Files in subfolders of the company directory are not read.
            var fileList = dir.GetFiles("*.sui", SearchOption.TopDirectoryOnly);
            foreach (var file in fileList)
            {
                var company = DataExtractor.ReadCompanyFile(file);
                company.Group = group;
                var converted = ListItemVariableConverter.ToCSharp(company);
                stringBuilder.Append(converted);
            }
        }

        ResultTextBox.Text = stringBuilder.ToString();
    }
}
