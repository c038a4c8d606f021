/*
 * Edits a FileSourceVariable's path through a text box. Browsing, typing and applying the default
 * all end by setting TxtPath.Text, and TxtPath_TextChanged is the one place that pushes that text
 * into the variable with SetValue. On load, the Default button appears when default options exist,
 * and an empty value may be pre-filled before the validators first run.
 */
using ModsStudio2Library.Models.Variables;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors
{
    public partial class FileSourceEditor : UserControl
    {
        public FileSourceEditor()
        {
            InitializeComponent();
            Loaded += FileSourceEditor_Loaded;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new Microsoft.Win32.OpenFileDialog();

            if (DataContext is FileSourceVariable variable && variable.AllowedExtensions?.Length > 0)
            {
                // For AllowedExtensions {"png","jpg"} this builds "*.PNG; *.JPG", giving the
                // filter "Files (*.PNG; *.JPG)| *.PNG; *.JPG"; with no extensions the dialog keeps
                // its default filter.
                var filterString = string.Join("; ", variable.AllowedExtensions.Select(ext => $"*.{ext.ToUpper()}"));
                ofd.Filter = $"Files ({filterString})| {filterString}";
            }

            if (ofd.ShowDialog().Value)
                TxtPath.Text = ofd.FileName;
        }

        private void FileSourceEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is not FileSourceVariable variable)
                return;

            // If the variable has default options, show the Default button.
            if (variable.UseDefaultOptions?.Length > 0)
            {
                UseDefaultButton.Visibility = Visibility.Visible;

                // Preloading happens before UpdateValidators below, so the first validation sees
                // the default path.
                if (string.IsNullOrWhiteSpace(variable.Value) && variable.PreloadDefault)
                    UseDefaultFile();
            }

            // Setting the first value sets whether the variable is valid in the first place
            variable.UpdateValidators();
        }

        private void TxtPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is FileSourceVariable variable)
                variable.SetValue(TxtPath.Text);
        }

        private void UseDefaultButton_Click(object sender, RoutedEventArgs e) => UseDefaultFile();

        private void UseDefaultFile()
        {
            if (DataContext is FileSourceVariable variable && variable.UseDefaultOptions?.Length > 0)
            {
                var templateFolder = AppState.Instance.FindVariableParent(variable).TemplateBaseFolder;
                // The parts are joined by plain concatenation with no separator added, so each
                // part must carry its own. Only the first default option is tried, and a missing
                // file leaves the text unchanged.
                var file = new FileInfo(Filesystem.BasePath + templateFolder + variable.UseDefaultOptions.First());
                if (file.Exists)
                    TxtPath.Text = file.FullName;
            }
        }
    }
}
