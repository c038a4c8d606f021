/*
 * Asks for one line of text with a prompt and an optional default. The caller reads InputValue
 * after a true dialog result.
 */
using System.Windows;

namespace ModsStudio2UILibrary.Dialogs
{
    public partial class SimpleInputDialog : Window
    {

        public SimpleInputDialog(string prompt, string title = "Input", string defaultValue = "")
        {
            InitializeComponent();
            Title = title;
            PromptTextBlock.Text = prompt;
            InputTextBox.Text = defaultValue;
            // The default text is selected before focus is set, so typing replaces it.
            InputTextBox.SelectAll();
            InputTextBox.Focus();
        }

        public string InputValue => InputTextBox.Text;

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }

}
