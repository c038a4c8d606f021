/*
 * Edits a ScsTruckMatchVariable as a text box holding one truck look name per line. The find
 * button builds look names from the project's TrafficTruckSkin templates and lets the user pick
 * some in a dialog. The picks are appended to the variable's current value and written into the
 * text box. The text box's TextChanged handler then stores the lines back into the variable, and
 * the Loaded handler fills the text box from the variable when the control appears.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Templates;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2UI.Utils;
using ModsStudio2UILibrary.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsTruckMatchEditor : UserControl
    {
        public ScsTruckMatchEditor()
        {
            InitializeComponent();
            Loaded += ScsTruckMatchEditor_Loaded;
        }

        private void FindTrucksButton_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is not ScsTruckMatchVariable var)
            {
                MessageBox.Show("Wrong variable type. Expected: ScsTruckMatchVariable.", "Ooops! Something went wrong...", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            var trucks = AppState.Instance.LoadedProject.ModTemplates.OfType<TrafficTruckSkin>().SelectMany((t) =>
            {
                // In RemovePlaceholdersIfNoTrailer mode, a skin whose TrailerEnabled variable is
                // the boolean true contributes no names, so only skins without trailers are
                // offered.
                if (var.MatchType == TruckMatch.RemovePlaceholdersIfNoTrailer)
                {
                    // Return empty if truck supports trailers
                    if (t.Variables.GetValue("TrailerEnabled") is bool enabledVal && enabledVal)
                    {
                        return Array.Empty<string>();
                    }
                }
                string intName = t.GetInternalName(out string skinDirName);
                // Look numbering starts at the IndexOffset of the template's first
                // ProcessArrayValues build action, or at 1 when the template has no such action.
                var indexStart = t.BuildActions.OfType<ModsStudio2Library.Logic.Actions.ProcessArrayValues>().FirstOrDefault()?.IndexOffset ?? 1;
                var imageSourceVar = t.Variables.OfType<ScsImageSourceArrayVariable>().FirstOrDefault();
                if (imageSourceVar?.Value == null)
                {
                    return Array.Empty<string>();
                }
                // Produces one name per image source entry. For example, intName truck_a with
                // indexStart 1 and three images gives traffic.truck_a.look1, traffic.truck_a.look2
                // and traffic.truck_a.look3.
                var skinArrayItems = imageSourceVar.Value.Select((x, i) => $"traffic.{intName}.look{i + indexStart}");
                return skinArrayItems;
            })
            .Where((s) => !string.IsNullOrEmpty(s));

            if (trucks == null || !trucks.Any())
            {
                // The message depends on the match type, because in trailer-filter mode an empty
                // list can mean every skin has a trailer.
                MessageBox.Show(
                    var.MatchType == TruckMatch.RemovePlaceholdersIfNoTrailer
                    ? "No traffic trucks without attached trailers detected in this project."
                    : "No traffic truck skins were detected in this project.",
                    "Find trucks", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            OptionSelectDialog optionSelectDialog = new OptionSelectDialog(trucks);
            optionSelectDialog.Title = "Select truck(s):";
            optionSelectDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var dialogResult = optionSelectDialog.ShowDialog();

            if (dialogResult.HasValue && dialogResult.Value)
            {
                // Selections are appended after the variable's existing entries, and duplicates
                // are not removed.
                var trailerArray = var.Value.Concat(optionSelectDialog.SelectedValues);
                SetTextboxValue(trailerArray);
            }
        }

        private void ScsTruckMatchEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is ScsTruckMatchVariable var)
            {
                SetTextboxValue(var.Value);
            }
        }

        private void SetTextboxValue(IEnumerable<string> values)
        {
            TextBox textbox = WpfHelper.FindUid(this, "textBox") as TextBox;
            // A null or empty sequence leaves the current text unchanged.
            if (values != null && values.Count() > 0)
            {
                textbox.Text = string.Join("\r\n", values);
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is ScsTruckMatchVariable tmv)
            {
                if (sender is TextBox tb)
                {
                    // Empty lines are discarded, and each remaining line becomes one element of
                    // the array passed to SetValue.
                    string[] values = tb.Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                    tmv.SetValue(values);
                }
            }
        }
    }
}
