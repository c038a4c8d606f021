/*
 * Copies the text box's text into the bound StringVariable on every change; when the DataContext
 * is any other type, edits are not stored.
 */
using System.Windows.Controls;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2UI.UI.VariableEditors
{
    public partial class TextEditor : UserControl
    {
        public TextEditor()
        {
            InitializeComponent();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is StringVariable stringInput)
                stringInput.SetValue(StringTextBox.Text);
        }
    }
}
