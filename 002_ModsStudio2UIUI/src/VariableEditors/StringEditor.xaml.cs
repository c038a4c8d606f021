using ModsStudio2Library.Models.Variables;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors
{
    /// <summary>
    /// Interaction logic for StringEditor.xaml
    /// </summary>
    public partial class StringEditor : UserControl
    {
        public StringEditor()
        {
            InitializeComponent();
            Loaded += StringEditor_Loaded;
        }

        /// <summary>
        /// Validators run on load so validity reflects the starting text before the first edit.
        /// </summary>
        private void StringEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is not StringVariable variable)
                return;

            // Setting the first value sets whether the variable is valid in the first place
            variable.UpdateValidators();
        }

        /// <summary>
        /// Each text change saves the full text, so validation follows every keystroke.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is StringVariable variable)
                variable.SetValue(StringTextBox.Text);
        }
    }
}
