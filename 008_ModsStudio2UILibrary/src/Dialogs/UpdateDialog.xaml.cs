/*
 * Shows an update notice built from an UpdateDialogDTO. Blank text fields keep what the markup
 * sets, the changelog HTML goes into a browser control, and up to two link buttons open their URLs
 * through OpenUrlCommand. The update button runs UpdateCommand with the dialog itself as its
 * parameter. The skip button records SkipVersion in UpdateDialogResult and closes with a false
 * result. Because the Loaded handler sets DialogResult, the dialog must be opened with ShowDialog;
 * WPF throws when DialogResult is set on a window shown any other way.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace ModsStudio2UILibrary.Dialogs
{
    /// <summary>
    /// Interaction logic for UpdateDialog.xaml
    /// </summary>
    public partial class UpdateDialog : Window
    {

        public UpdateDialog(UpdateDialogDTO updateDialogData, ICommand? openUrlCommand = null, ICommand? updateCommand = null)
        {
            InitializeComponent();

            this.OpenUrlCommand = openUrlCommand;
            this.UpdateCommand = updateCommand;

            if (!string.IsNullOrWhiteSpace(updateDialogData.WindowTitle))
            {
                this.Title = updateDialogData.WindowTitle;
            }

            if (!string.IsNullOrWhiteSpace(updateDialogData.HeaderText))
            {
                this.HeaderText.Text = updateDialogData.HeaderText;
            }

            if (!string.IsNullOrWhiteSpace(updateDialogData.MainText))
            {
                this.MainText.Text = updateDialogData.MainText;
            }

            // A blank changelog leaves the browser without content.
            if (!string.IsNullOrWhiteSpace(updateDialogData.ChangelogHtml))
            {
                ChangelogHtmlBrowser.NavigateToString(updateDialogData.ChangelogHtml);
            }

            // A link button needs text, a link and an OpenUrlCommand. If any of them is missing,
            // the button is left as the markup defines it.
            if (!string.IsNullOrWhiteSpace(updateDialogData.PrimaryButtonText)
                && !string.IsNullOrWhiteSpace(updateDialogData.PrimaryButtonLink)
                && OpenUrlCommand is not null)
            {
                ButtonPrimary.Visibility = Visibility.Visible;
                ButtonPrimary.Command = openUrlCommand;
                ButtonPrimary.CommandParameter = updateDialogData.PrimaryButtonLink;
                PrimaryButtonText.Text = updateDialogData.PrimaryButtonText;

                // Subtext is applied only inside this branch, so a subtext without a usable button
                // is ignored.
                if (!string.IsNullOrWhiteSpace(updateDialogData.PrimaryButtonSubtext))
                {
                    PrimaryButtonSubtext.Visibility = Visibility.Visible;
                    PrimaryButtonSubtext.Text = updateDialogData.PrimaryButtonSubtext;
                }

            }

            if (!string.IsNullOrWhiteSpace(updateDialogData.SecondaryButtonText)
                && !string.IsNullOrWhiteSpace(updateDialogData.SecondaryButtonLink)
                && OpenUrlCommand is not null)
            {
                ButtonSecondary.Visibility = Visibility.Visible;
                ButtonSecondary.Command = openUrlCommand;
                ButtonSecondary.CommandParameter = updateDialogData.SecondaryButtonLink;
                SecondaryButtonText.Text = updateDialogData.SecondaryButtonText;

                if (!string.IsNullOrWhiteSpace(updateDialogData.SecondaryButtonSubtext))
                {
                    SecondaryButtonSubtext.Visibility = Visibility.Visible;
                    SecondaryButtonSubtext.Text = updateDialogData.SecondaryButtonSubtext;
                }

            }

            if (!string.IsNullOrWhiteSpace(updateDialogData.SkipButtonText))
            {
                ButtonSkipVersion.Content = updateDialogData.SkipButtonText;
            }

            // Unlike the link buttons, these two visibilities are always set from the flags.
            ButtonSkipVersion.Visibility = updateDialogData.ShowSkipVersionButton ? Visibility.Visible : Visibility.Collapsed;
            ButtonUpdate.Visibility = updateDialogData.ShowUpdateButton ? Visibility.Visible : Visibility.Collapsed;

            // If the flag is on but no UpdateCommand is given, the button shows but gets no
            // command here.
            if (updateDialogData.ShowUpdateButton && UpdateCommand is not null)
            {
                ButtonUpdate.CommandParameter = this;
                ButtonUpdate.Command = UpdateCommand;
            }

            this.Loaded += UpdateDialog_Loaded;

        }

        private void UpdateDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // A null result does not close the window; it only resets the result to undecided.
            DialogResult = null;
        }

        public UpdateDialogResult UpdateDialogResult { get; private set; }
        public ICommand? UpdateCommand { get; }
        public ICommand? OpenUrlCommand { get; }

        private void ButtonSkipVersion_Click(object sender, RoutedEventArgs e)
        {
            // The enum type is qualified because the property has the same name. Closing the
            // dialog any other way leaves UpdateDialogResult at its default.
            UpdateDialogResult = Dialogs.UpdateDialogResult.SkipVersion;
            DialogResult = false;
            Close();
        }

    }

}
