/*
 * Lets the user pick from a list of strings and, on OK, exposes the picked items through
 * SelectedValues with a true dialog result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UILibrary.Dialogs
{
    /// <summary>
    /// Interaction logic for OptionSelectDialog.xaml
    /// </summary>
    public partial class OptionSelectDialog : Window
    {
        public OptionSelectDialog(IEnumerable<string> options)
        {
            InitializeComponent();
            OptionsList.ItemsSource = options;
        }

        public IEnumerable<string> SelectedValues { set; get; }
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // Cast is deferred over the list's live selection rather than taking a snapshot, and
            // SelectedValues remains unset until OK is clicked.
            this.SelectedValues = OptionsList.SelectedItems.Cast<string>();

            DialogResult = true;
            Close();
        }
    }

}
