/*
 * Edits a ScsTrailerMatchVariable as a text box holding one trailer name per line. Two buttons
 * fill a selection dialog with names. One builds traffic trailer names from the loaded project's
 * templates. The other loads SCS trailer chain values from ATS or ETS2 data, depending on the
 * project folder. Chosen names are appended to the variable's current value and written into the
 * text box. Changing the text raises TextChanged, which splits the text back into lines and stores
 * them in the variable, and the Loaded handler fills the text box from the variable when the
 * control appears.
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
    public partial class ScsTrailerMatchEditor : UserControl
    {
        public ScsTrailerMatchEditor()
        {
            InitializeComponent();
            Loaded += ScsTrailerMatchEditor_Loaded;
        }

        private void FindTrailersButton_Click(object sender, RoutedEventArgs e)
        {
            // Falls back to "semi" when the DataContext is not a ScsTrailerMatchVariable or its
            // TrailerType is blank.
            var trailerType = "semi";
            if (DataContext is ScsTrailerMatchVariable var && !string.IsNullOrWhiteSpace(var.TrailerType))
            {
                trailerType = var.TrailerType;
            }
            // Cast<ScsTemplate> throws InvalidCastException as soon as it meets a project template
            // that is not a ScsTemplate.
            var trailers = AppState.Instance.LoadedProject.ModTemplates
                .Cast<ScsTemplate>()
                .Where((t) =>
                {
                    // Any TrailerType other than semi, rear or std_28 reaches the final return
                    // false, so it matches no template.
                    if (trailerType == "semi")
                    {
                        if (t is TrafficTrailerSkin || t is StandaloneTrailer)
                        {
                            return true;
                        }
                    }
                    else if (trailerType == "rear")
                    {
                        if (t is StandaloneRearTrailer)
                        {
                            return true;
                        }
                    }
                    else if (trailerType == "std_28")
                    {
                        // Only standalone trailers whose TrailerModel string contains "28f" count
                        // as std_28.
                        if (t is StandaloneTrailer && t.Variables.GetString("TrailerModel").Contains("28f"))
                        {
                            return true;
                        }
                    }
                    return false;
                })
                .Select((t) =>
                {
                    // A template with a TrailerType variable is treated as a trailer skin, and its
                    // value is split on backslash into a type and an optional variant. For
                    // example, TrailerType box\long with InternalName red gives
                    // traffic.trailer.box.long.ms2.red.
                    if (t.Variables.VariableExists("TrailerType"))
                    {
                        // Trailer skin
                        var array = t.Variables.GetString("TrailerType")?.Split('\\');
                        if (array == null)
                        {
                            return string.Empty;
                        }
                        // With a single part, for example TrailerType box and InternalName red,
                        // the name is traffic.trailer.box.red.
                        if (array.Length == 1)
                        {
                            // Trailer type doesn's specify a variant BUT trailer skin does
                            return $"traffic.trailer.{t.Variables.GetString("TrailerType")}.{t.Variables.GetString("InternalName")}";
                        }
                        else if (array.Length == 2)
                        {
                            // Both trailer type and variant specified
                            return $"traffic.trailer.{array[0]}.{array[1]}.ms2.{t.Variables.GetString("InternalName")}";
                        }
                        else
                        {
                            // Three or more backslash-separated parts give an empty string, which
                            // the final Where drops.
                            return string.Empty;
                        }
                    }
                    // Only reached when there is no TrailerType variable; for example,
                    // InternalName flatbed gives traffic.trailer.flatbed.default.
                    if (t.Variables.VariableExists("TrailerModel"))
                    {
                        // Standalone trailer
                        return $"traffic.trailer.{t.Variables.GetString("InternalName")}.default";
                    }
                    return string.Empty;
                })
                .Where((s) => s != string.Empty);

            // Empty names were already filtered out, so this warning also covers templates that
            // matched but produced no usable name.
            if (!trailers.Any())
            {
                MessageBox.Show("No trailer skins were detected in the project.", "Find trailers", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            OptionSelectDialog optionSelectDialog = new OptionSelectDialog(trailers);
            optionSelectDialog.Title = "Select trailer(s):";
            optionSelectDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var dialogResult = optionSelectDialog.ShowDialog();

            if (dialogResult.HasValue && dialogResult.Value)
            {
                // New selections go after the existing values, and duplicates are not removed.
                var currentValues = DataContext is ScsTrailerMatchVariable tmv ? tmv.Value : Array.Empty<string>();
                var trailerArray = currentValues.Concat(optionSelectDialog.SelectedValues);
                SetTextboxValue(trailerArray);
            }
        }

        private void ScsTrailersButton_Click(object sender, RoutedEventArgs e)
        {
            // The data set is chosen by an ordinal, case-sensitive check for "ATS" in the project
            // base folder path; any other folder uses the ETS2 data.
            var values = AppState.Instance.LoadedProject.ProjectBaseFolder.Contains("ATS") 
                ? Filesystem.LoadScsAtsTrailerChainData().Select(t => t.Value)
                : Filesystem.LoadScsEts2TrailerChainData().Select(t => t.Value);
            // Blank chain values are excluded so the dialog only offers non-empty entries.
            var scsTrailerChains = values.Where((v) => !String.IsNullOrWhiteSpace(v));
            if (!scsTrailerChains.Any())
            {
                MessageBox.Show("No SCS trailer chains data found.", "SCS trailers", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            OptionSelectDialog optionSelectDialog = new OptionSelectDialog(scsTrailerChains);
            optionSelectDialog.Title = "Select SCS trailer(s):";
            var dialogResult = optionSelectDialog.ShowDialog();

            if (dialogResult.HasValue && dialogResult.Value)
            {
                var currentValues = DataContext is ScsTrailerMatchVariable tmv ? tmv.Value : Array.Empty<string>();
                var trailerArray = currentValues.Concat(optionSelectDialog.SelectedValues);
                SetTextboxValue(trailerArray);
            }
        }

        private void ScsTrailerMatchEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is ScsTrailerMatchVariable tmv)
            {
                SetTextboxValue(tmv.Value);
            }
        }

        private void SetTextboxValue(IEnumerable<string> values)
        {
            TextBox textbox = WpfHelper.FindUid(this, "textBox") as TextBox;
            // A null or empty sequence leaves the text box as it is, so an empty variable value
            // does not clear text already shown.
            if (values != null && values.Count() > 0)
            {
                textbox.Text = string.Join("\r\n", values);
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is ScsTrailerMatchVariable tmv)
            {
                if (sender is TextBox tb)
                {
                    // Splitting on all three line-break forms with RemoveEmptyEntries discards
                    // empty lines, but lines holding only spaces are kept as elements.
                    string[] values = tb.Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                    tmv.SetValue(values);
                }
            }
        }
    }
}
