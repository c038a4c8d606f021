/*
 * Edits one SCS vehicle variable in a WPF window whose DataContext is a view model holding three
 * observable lists: sound items, accessory items and variants. Buttons, context menus and keyboard
 * shortcuts all lead into shared helpers that add or edit items through EditDialog, append clones,
 * delete with undo and assign groups. Accessories and variants also get XML clipboard copy and
 * paste and a text filter. Every delete pushes a batch onto one undo stack shared by all three
 * lists, so Ctrl+Z restores the latest deletion wherever it happened. Saving validates the names,
 * updates the model, picks a file path if needed, writes XML and raises Saved.
 */
using ModsStudio2Library;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Utils;
using ModsStudio2UI.UI.ViewModels;
using ModsStudio2UILibrary.Dialogs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ModsStudio2UI.UI.ToolDialogs.ScsVehicleDatabase
{
    /// <summary>
    /// Interaction logic for ScsVehicle.xaml
    /// </summary>
    public partial class ScsVehicle : Window
    {
        /// <summary>
        /// Custom clipboard format names that mark data copied from this window. Paste checks for
        /// them first and falls back to plain text. Accessories and variants use separate formats
        /// so one list's data is not offered to the other.
        /// </summary>
        const string c_clipFmtAccessories = "MS2/ScsVehicle/AccessoriesXml@1";
        const string c_clipFmtVariants = "MS2/ScsVehicle/VariantsXml@1";

        /// <summary>
        /// Decides whether the paste menu entry and Ctrl+V should act. It takes the custom-format
        /// string if present, otherwise any clipboard text, and accepts it only when deserializing
        /// it as a list of ListItem gives a non-null result.
        /// </summary>
        bool CanPasteAccessories()
        {
            if (!Clipboard.ContainsData(c_clipFmtAccessories) && !Clipboard.ContainsText()) return false;
            var xml = Clipboard.ContainsData(c_clipFmtAccessories) ? (string)Clipboard.GetData(c_clipFmtAccessories) : Clipboard.GetText();
            return xml.XmlDeserialize<List<ListItem>>() != null;
        }
        /// <summary>
        /// Same test as CanPasteAccessories, but it uses the variant format and deserializes to a
        /// list of Variant.
        /// </summary>
        bool CanPasteVariants()
        {
            if (!Clipboard.ContainsData(c_clipFmtVariants) && !Clipboard.ContainsText()) return false;
            var xml = Clipboard.ContainsData(c_clipFmtVariants) ? (string)Clipboard.GetData(c_clipFmtVariants) : Clipboard.GetText();
            return xml.XmlDeserialize<List<Variant>>() != null;
        }

        /// <summary>
        /// Serializes the given items as one XML list and puts the same string on the clipboard
        /// twice: as plain text, so it can be pasted into an editor, and under the custom format.
        /// Passing true to SetDataObject keeps the data on the clipboard after the window or app
        /// closes.
        /// </summary>
        void CopyAccessoriesToClipboard(IEnumerable<ListItem> items)
        {
            var xml = items.ToList().XmlSerialize();
            var data = new DataObject();
            data.SetText(xml);
            data.SetData(c_clipFmtAccessories, xml); // custom clipboard format
            Clipboard.SetDataObject(data, true); // keep data after the app exits
        }
        /// <summary>
        /// Variant counterpart of CopyAccessoriesToClipboard, using the variant clipboard format.
        /// </summary>
        void CopyVariantsToClipboard(IEnumerable<Variant> items)
        {
            var xml = items.ToList().XmlSerialize();
            var data = new DataObject();
            data.SetText(xml);
            data.SetData(c_clipFmtVariants, xml);
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Reads the XML with the same source preference as CanPasteAccessories. Each item is a new
        /// object from deserialization and is appended to the end of AccessoryItems, after any
        /// existing entries, so pasting the same data twice adds two sets. If deserialization
        /// yields null, nothing is added.
        /// </summary>
        void PasteAccessories()
        {
            var xml = Clipboard.ContainsData(c_clipFmtAccessories) ? (string)Clipboard.GetData(c_clipFmtAccessories) : Clipboard.GetText();
            var list = xml.XmlDeserialize<List<ListItem>>();
            if (list == null)
                return;
            foreach (var it in list)
                _viewModel.AccessoryItems.Add(it);
        }
        /// <summary>
        /// Variant counterpart of PasteAccessories; deserialized variants are appended to
        /// VehicleVariants.
        /// </summary>
        void PasteVariants()
        {
            var xml = Clipboard.ContainsData(c_clipFmtVariants) ? (string)Clipboard.GetData(c_clipFmtVariants) : Clipboard.GetText();
            var list = xml.XmlDeserialize<List<Variant>>();
            if (list == null)
                return;
            foreach (var it in list)
                _viewModel.VehicleVariants.Add(it);
        }

        /// <summary>
        /// Runs each time the accessory context menu opens, so the paste entry's enabled state
        /// reflects the clipboard at that moment. It searches only the menu's direct MenuItem
        /// children, by the XAML name; if no item has that name, nothing changes.
        /// </summary>
        void AccessoryContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            if (sender is ContextMenu cm)
            {
                var pasteItem = cm.Items.OfType<MenuItem>().FirstOrDefault(m => m?.Name == "PasteAccessoryMenuItem");
                if (pasteItem != null) pasteItem.IsEnabled = CanPasteAccessories();
            }
        }
        /// <summary>
        /// Variant counterpart of AccessoryContextMenu_Opened; it looks for the entry named
        /// PasteVariantMenuItem.
        /// </summary>
        void VariantContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            if (sender is ContextMenu cm)
            {
                var pasteItem = cm.Items.OfType<MenuItem>().FirstOrDefault(m => m?.Name == "PasteVariantMenuItem");
                if (pasteItem != null) pasteItem.IsEnabled = CanPasteVariants();
            }
        }

        /// <summary>
        /// Copies every selected accessory, in selection order; with no selection, the clipboard is
        /// left untouched.
        /// </summary>
        void CopyAccessory_ContextClick(object sender, RoutedEventArgs e)
        {
            var selected = AccessoryItemsListView.SelectedItems.Cast<ListItem>().ToList();
            if (selected.Count == 0) return;
            CopyAccessoriesToClipboard(selected);
        }
        /// <summary>
        /// The clipboard is checked again at click time, because its content can change after the
        /// menu was opened and enabled.
        /// </summary>
        void PasteAccessory_ContextClick(object sender, RoutedEventArgs e)
        {
            if (!CanPasteAccessories()) return;
            PasteAccessories();
        }
        void CopyVariant_ContextClick(object sender, RoutedEventArgs e)
        {
            var selected = VehicleVariantsListView.SelectedItems.Cast<Variant>().ToList();
            if (selected.Count == 0) return;
            CopyVariantsToClipboard(selected);
        }
        void PasteVariant_ContextClick(object sender, RoutedEventArgs e)
        {
            if (!CanPasteVariants()) return;
            PasteVariants();
        }
        /// <summary>
        /// Raised only after the vehicle file has been written, never on cancel or when no path was
        /// chosen.
        /// </summary>
        public event EventHandler Saved;

        /// <summary>
        /// Record of one removed item. It holds the item, the collection it came from (as a
        /// non-generic IList, so one undo stack can hold entries from all three lists) and its
        /// index in that collection at removal time.
        /// </summary>
        class DeletedItem
        {
            public object Item { get; set; }
            public IList List { get; set; }
            public int Index { get; set; }
        }

        /// <summary>
        /// Each entry is one delete action: a single button delete gives one record, a
        /// multi-selection delete gives several. Only deletions are recorded, so adds, edits,
        /// duplicates, pastes and group changes cannot be undone.
        /// </summary>
        Stack<List<DeletedItem>> _undoStack = new Stack<List<DeletedItem>>();

        ScsVehicleVariableViewModel _viewModel;
        /// <summary>
        /// Starts the editor on a fresh, empty ScsVehicleVariable; the other constructor wraps an
        /// existing one.
        /// </summary>
        public ScsVehicle()
        {
            InitializeComponent();
            _viewModel = new ScsVehicleVariableViewModel(new ScsVehicleVariable());
            DataContext = _viewModel;
        }
        public ScsVehicle(ScsVehicleVariable vehicleVariable)
        {
            InitializeComponent();
            _viewModel = new ScsVehicleVariableViewModel(vehicleVariable);
            DataContext = _viewModel;
        }

        /// <summary>
        /// The user vehicles folder is created first, even if validation then fails, so the save
        /// dialog can open inside it. When no file path is set yet, the user picks one, and the
        /// default name combines game and internal name. If that dialog is cancelled the path stays
        /// blank, and the window closes without writing or raising Saved.
        /// </summary>
        void Save_Click(object sender, RoutedEventArgs e)
        {
            if (!Directory.Exists(Filesystem.UserVehiclesFolderPath))
            {
                Directory.CreateDirectory(Filesystem.UserVehiclesFolderPath);
            }

            if (!ValidateValues())
                return;
            // The variable is fetched, and UpdateModel is called, before the path check, so the
            // later serialization uses this same object.
            var vehicleVariable = _viewModel.GetVehicleVariable();
            _viewModel.UpdateModel();
            if (string.IsNullOrWhiteSpace(vehicleVariable.FilePath))
            {
                var d = new Microsoft.Win32.SaveFileDialog
                {
                    Filter = "XML files (*.xml)|*.xml",
                    InitialDirectory = Filesystem.UserVehiclesFolderPath,
                    FileName = $"{vehicleVariable.Game}.{vehicleVariable.InternalName}",
                    AddExtension = true
                };
                if (d.ShowDialog().Value)
                {
                    vehicleVariable.FilePath = d.FileName;
                }
            }

            if (string.IsNullOrWhiteSpace(vehicleVariable.FilePath))
            {
                this.Close();
                return;
            }
            // The object is serialized through its Variable base type, so the XML is written in
            // the base-type form.
            File.WriteAllText(vehicleVariable.FilePath, ((Variable)vehicleVariable).XmlSerialize());
            Saved?.Invoke(this, EventArgs.Empty);
            this.Close();
        }

        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The new variant is created before the dialog and is added only if the dialog returns
        /// true; a cancelled dialog just discards it.
        /// </summary>
        void AddVariant_Click(object sender, RoutedEventArgs e)
        {
            var newVariant = new Variant();
            Window dialog = new EditDialog(newVariant)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            if (dialog.ShowDialog() == true)
            {
                _viewModel.VehicleVariants.Add(newVariant);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so only one message is shown at a
        /// time; a value of only whitespace counts as empty.
        /// </summary>
        bool ValidateValues()
        {
            var vehicleVariable = _viewModel.GetVehicleVariable();
            if (string.IsNullOrWhiteSpace(vehicleVariable.InternalName))
            {
                ShowError($"Internal Name cannot be empty.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(vehicleVariable.VehicleName))
            {
                ShowError($"Vehicle Name cannot be empty.");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Every validation message shares this heading line and is shown as a warning box with a
        /// single OK button.
        /// </summary>
        void ShowError(string text)
        {
            string Message = "Please correct the following error:" + Environment.NewLine + text;
            MessageBox.Show(Message, "Please fix", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Same add-on-confirm pattern as AddVariant_Click, applied to a new SoundData in the sound
        /// list.
        /// </summary>
        void AddSoundItem_Click(object sender, RoutedEventArgs e)
        {
            var newSound = new ModsStudio2Library.Models.ScsMod.Variables.SoundData();
            Window dialog = new EditDialog(newSound)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            if (dialog.ShowDialog() == true)
            {
                _viewModel.SoundItems.Add(newSound);
            }
        }

        /// <summary>
        /// Same add-on-confirm pattern, applied to a new ListItem in the accessory list.
        /// </summary>
        void AddAccessoryItem_Click(object sender, RoutedEventArgs e)
        {
            var newAccessory = new ListItem();
            Window dialog = new EditDialog(newAccessory)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            if (dialog.ShowDialog() == true)
            {
                _viewModel.AccessoryItems.Add(newAccessory);
            }
        }

        /// <summary>
        /// Edits the current selection; if nothing is selected, SelectedItem is null and EditSound
        /// does nothing.
        /// </summary>
        void SoundBank_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var listItem = SoundItemsListView.SelectedItem as ListItem;
            EditSound(listItem);
        }

        void AccessoryItems_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var accessoryItem = AccessoryItemsListView.SelectedItem as ListItem;
            EditAccessory(accessoryItem);
        }

        /// <summary>
        /// The dialog edits the item object directly. The index is found before the dialog opens,
        /// and on OK the same object is written back to that slot. On an ObservableCollection this
        /// raises a Replace notification, so bound rows redraw.
        /// </summary>
        void EditAccessory(ListItem accessoryItem)
        {
            if (accessoryItem != null)
            {
                var index = _viewModel.AccessoryItems.IndexOf(accessoryItem);
                Window dialog = new EditDialog(accessoryItem)
                {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                if (dialog.ShowDialog() == true)
                {
                    _viewModel.AccessoryItems[index] = accessoryItem;
                }
            }
        }

        /// <summary>
        /// The list holds ListItem, but the dialog is given the item cast to SoundData. On OK the
        /// result is cast back to ListItem and stored at the index found before the dialog opened.
        /// </summary>
        void EditSound(ListItem soundItem)
        {
            if (soundItem != null)
            {
                var index = _viewModel.SoundItems.IndexOf(soundItem);
                SoundData soundData = (SoundData)soundItem;
                Window dialog = new EditDialog(soundData)
                {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                if (dialog.ShowDialog() == true)
                {
                    ListItem resultItem = (ListItem)soundData;
                    _viewModel.SoundItems[index] = resultItem;
                }
            }
        }

        void VehicleVariants_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var variant = VehicleVariantsListView.SelectedItem as Variant;
            EditVariant(variant);
        }

        /// <summary>
        /// The button sits inside a list row, so its DataContext is that row's item. A null sender
        /// or a non-Variant context gives null, and EditVariant then does nothing.
        /// </summary>
        void EditVariant_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var variant = button?.DataContext as Variant;
            EditVariant(variant);
        }

        /// <summary>
        /// Works like EditAccessory, for the variant list.
        /// </summary>
        void EditVariant(Variant variant)
        {
            if (variant != null)
            {
                var index = _viewModel.VehicleVariants.IndexOf(variant);
                Window dialog = new EditDialog(variant)
                {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                if (dialog.ShowDialog() == true)
                {
                    _viewModel.VehicleVariants[index] = variant;
                }
            }
        }

        void EditSound_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var listItem = button?.DataContext as ListItem;
            EditSound(listItem);
        }

        void EditAccessory_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var accessoryItem = button?.DataContext as ListItem;
            EditAccessory(accessoryItem);

        }

        /// <summary>
        /// The index is taken before Remove, so undo can reinsert the sound at its old position.
        /// The record is pushed as a one-item batch.
        /// </summary>
        void DeleteSound_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var listItem = button?.DataContext as ListItem;
            if (listItem != null)
            {
                var index = _viewModel.SoundItems.IndexOf(listItem);
                var deletedItems = new List<DeletedItem>
                {
                    new DeletedItem { Item = listItem, List = _viewModel.SoundItems, Index = index }
                };
                _undoStack.Push(deletedItems);
                _viewModel.SoundItems.Remove(listItem);
            }
        }

        /// <summary>
        /// Single-variant delete with the same record-then-remove order as DeleteSound_Click.
        /// </summary>
        void DeleteVariant_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var variant = button?.DataContext as Variant;
            if (variant != null)
            {
                var index = _viewModel.VehicleVariants.IndexOf(variant);
                var deletedItems = new List<DeletedItem>
                {
                    new DeletedItem { Item = variant, List = _viewModel.VehicleVariants, Index = index }
                };
                _undoStack.Push(deletedItems);
                _viewModel.VehicleVariants.Remove(variant);
            }
        }

        /// <summary>
        /// Single-accessory delete with the same record-then-remove order as DeleteSound_Click.
        /// </summary>
        void DeleteAccessory_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var accessoryItem = button?.DataContext as ListItem;
            if (accessoryItem != null)
            {
                var index = _viewModel.AccessoryItems.IndexOf(accessoryItem);
                var deletedItems = new List<DeletedItem>
                {
                    new DeletedItem { Item = accessoryItem, List = _viewModel.AccessoryItems, Index = index }
                };
                _undoStack.Push(deletedItems);
                _viewModel.AccessoryItems.Remove(accessoryItem);
            }
        }

        /// <summary>
        /// Filters the accessory collection's default view by a case-insensitive substring match on
        /// Text, Value or Group. A leading "!" inverts the match. For example, "!wheel" keeps only
        /// items where none of the three fields contains "wheel", while a bare "!" or empty text
        /// removes the filter. The placeholder text is skipped, so setting it on lost focus leaves
        /// the current view as it is.
        /// </summary>
        void AccessoryFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            var filterText = textBox.Text;

            // Ignore placeholder text
            if (filterText == "Filter...")
                return;

            var view = CollectionViewSource.GetDefaultView(_viewModel.AccessoryItems);
            if (string.IsNullOrEmpty(filterText))
            {
                view.Filter = null;
                return;
            }

            bool isInverted = false;
            if (filterText.StartsWith("!"))
            {
                isInverted = true;
                filterText = filterText.Substring(1);

                if (string.IsNullOrEmpty(filterText))
                {
                    view.Filter = null;
                    return;
                }
            }

            // The lambda captures this call's filterText and isInverted, and each keystroke
            // replaces the whole filter. Null fields simply do not match.
            view.Filter = item =>
            {
                var listItem = item as ListItem;
                bool isMatch = (listItem.Text != null && listItem.Text.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                               (listItem.Value != null && listItem.Value.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                               (listItem.Group != null && listItem.Group.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0);

                return isInverted ? !isMatch : isMatch;
            };
        }
        /// <summary>
        /// Clears the placeholder on focus. The TextChanged that follows then sees an empty string
        /// and removes any filter.
        /// </summary>
        void AccessoryFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox.Text == "Filter...")
            {
                textBox.Text = "";
            }
        }
        /// <summary>
        /// Restores the placeholder when the box is left blank or whitespace; TextChanged ignores
        /// that value.
        /// </summary>
        void AccessoryFilter_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.Text = "Filter...";
            }
        }

        /// <summary>
        /// Variant version of the accessory filter, with the same placeholder and "!" rules. A
        /// match is a case-insensitive substring in Name, InternalName, Description or Group.
        /// </summary>
        void VariantFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            var filterText = textBox.Text;

            // Ignore placeholder text
            if (filterText == "Filter...")
                return;

            var view = CollectionViewSource.GetDefaultView(_viewModel.VehicleVariants);
            if (string.IsNullOrEmpty(filterText))
            {
                view.Filter = null;
                return;
            }

            bool isInverted = false;
            if (filterText.StartsWith("!"))
            {
                isInverted = true;
                filterText = filterText.Substring(1);

                if (string.IsNullOrEmpty(filterText))
                {
                    view.Filter = null;
                    return;
                }
            }

            view.Filter = item =>
            {
                var variant = item as Variant;
                bool isMatch = (variant.Name != null && variant.Name.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                               (variant.InternalName != null && variant.InternalName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                               (variant.Description != null && variant.Description.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                               (variant.Group != null && variant.Group.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0);

                return isInverted ? !isMatch : isMatch;
            };
        }

        /// <summary>
        /// The context-menu add entries reuse the button handlers, so they use the same dialog and
        /// add-on-confirm rule.
        /// </summary>
        void AddSound_ContextClick(object sender, RoutedEventArgs e)
        {
            AddSoundItem_Click(sender, e);
        }

        /// <summary>
        /// Duplicates every selected sound. An empty selection adds nothing because the loop has no
        /// items.
        /// </summary>
        void DuplicateSound_ContextClick(object sender, RoutedEventArgs e)
        {
            var selected = SoundItemsListView.SelectedItems.Cast<ListItem>().ToList();
            DuplicateSound(selected);
        }

        void EditSound_ContextClick(object sender, RoutedEventArgs e)
        {
            var listItem = SoundItemsListView.SelectedItem as ListItem;
            EditSound(listItem);
        }

        /// <summary>
        /// Context-menu deletes go through DeleteSelectedItems, so a whole multi-selection becomes
        /// one undo batch.
        /// </summary>
        void DeleteSound_ContextClick(object sender, RoutedEventArgs e)
        {
            DeleteSelectedItems(_viewModel.SoundItems, SoundItemsListView);
        }

        void AddVariant_ContextClick(object sender, RoutedEventArgs e)
        {
            AddVariant_Click(sender, e);
        }

        void DuplicateVariant_ContextClick(object sender, RoutedEventArgs e)
        {
            var selected = VehicleVariantsListView.SelectedItems.Cast<Variant>().ToList();
            DuplicateVariant(selected);
        }

        void EditVariant_ContextClick(object sender, RoutedEventArgs e)
        {
            var variant = VehicleVariantsListView.SelectedItem as Variant;
            EditVariant(variant);
        }

        void DeleteVariant_ContextClick(object sender, RoutedEventArgs e)
        {
            DeleteSelectedItems(_viewModel.VehicleVariants, VehicleVariantsListView);
        }

        void AddAccessory_ContextClick(object sender, RoutedEventArgs e)
        {
            AddAccessoryItem_Click(sender, e);
        }

        void DuplicateAccessory_ContextClick(object sender, RoutedEventArgs e)
        {
            var selected = AccessoryItemsListView.SelectedItems.Cast<ListItem>().ToList();
            DuplicateAccessory(selected);
        }

        void EditAccessory_ContextClick(object sender, RoutedEventArgs e)
        {
            var accessoryItem = AccessoryItemsListView.SelectedItem as ListItem;
            EditAccessory(accessoryItem);
        }

        void DeleteAccessory_ContextClick(object sender, RoutedEventArgs e)
        {
            DeleteSelectedItems(_viewModel.AccessoryItems, AccessoryItemsListView);
        }


        void AddToGroupSound_ContextClick(object sender, RoutedEventArgs e)
        {
            var selected = SoundItemsListView.SelectedItems.Cast<ListItem>().ToList();
            AssignGroupToItems(selected, SoundItemsListView);
        }

        /// <summary>
        /// Mirrors AssignGroupToItems for variants. It is separate because Variant is not a
        /// ListItem.
        /// </summary>
        void AddToGroupVariant_ContextClick(object sender, RoutedEventArgs e)
        {
            var selected = VehicleVariantsListView.SelectedItems.Cast<Variant>().ToList();
            if (!selected.Any()) return;

            // Prefills the dialog only when all selected variants share one group, and null counts
            // as a value. For example, groups "A","A" give "A"; "A",null give ""; null,null give
            // "".
            string existingGroup = selected.Select(i => i.Group).Distinct().Count() == 1
                ? selected.First().Group ?? ""
                : "";

            var dialog = new SimpleInputDialog("Enter group name (leave empty to ungroup):", "Edit Group", existingGroup);
            dialog.Owner = this;

            if (dialog.ShowDialog() == true)
            {
                // Blank input sets Group to null, which ungroups the items. Any other input is
                // trimmed, so " Cab " becomes "Cab".
                string groupValue = string.IsNullOrWhiteSpace(dialog.InputValue) ? null : dialog.InputValue.Trim();
                foreach (var item in selected)
                {
                    item.Group = groupValue;
                }
                // Refreshes the view so the filter and any grouping re-run with the new Group
                // values.
                CollectionViewSource.GetDefaultView(VehicleVariantsListView.ItemsSource).Refresh();
            }
        }

        void AddToGroupAccessory_ContextClick(object sender, RoutedEventArgs e)
        {
            var selected = AccessoryItemsListView.SelectedItems.Cast<ListItem>().ToList();
            AssignGroupToItems(selected, AccessoryItemsListView);
        }

        /// <summary>
        /// Sets one group name on all selected list items via an input dialog owned by this window,
        /// so it centres on it and stays above it. The prefill and blank-means-null rules match
        /// AddToGroupVariant_ContextClick. The given ListView's view is refreshed afterwards.
        /// </summary>
        void AssignGroupToItems(List<ListItem> selectedItems, ListView listView)
        {
            if (!selectedItems.Any()) return;

            string existingGroup = selectedItems.Select(i => i.Group).Distinct().Count() == 1
                ? selectedItems.First().Group ?? ""
                : "";

            var dialog = new SimpleInputDialog("Enter group name (leave empty to ungroup):", "Edit Group", existingGroup);
            dialog.Owner = this;

            if (dialog.ShowDialog() == true)
            {
                string groupValue = string.IsNullOrWhiteSpace(dialog.InputValue) ? null : dialog.InputValue.Trim();
                foreach (var item in selectedItems)
                {
                    item.Group = groupValue;
                }
                CollectionViewSource.GetDefaultView(listView.ItemsSource).Refresh();
            }
        }

        /// <summary>
        /// Row-button duplicate. It acts on the row's own item, not on the selection.
        /// </summary>
        void DuplicateSound_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var soundItem = button?.DataContext as ListItem;
            DuplicateSound(soundItem);
        }

        void DuplicateVariant_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var variantItem = button?.DataContext as Variant;
            DuplicateVariant(variantItem);
        }

        void DuplicateAccessory_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var accessoryItem = button?.DataContext as ListItem;
            DuplicateAccessory(accessoryItem);
        }

        /// <summary>
        /// Wraps a single item so the row-button and selection paths share one loop; a null item is
        /// ignored.
        /// </summary>
        void DuplicateSound(ListItem soundItem)
        {
            if (soundItem != null)
            {
                var sounds = new List<ListItem> { soundItem };
                DuplicateSound(sounds);
            }
        }
        /// <summary>
        /// Clones are appended at the end of the list, not placed after their originals, so
        /// duplicating items 0 and 2 adds two items at the end.
        /// </summary>
        void DuplicateSound(List<ListItem> soundItems)
        {
            foreach (var listItem in soundItems)
            {
                _viewModel.SoundItems.Add(CloneListItem(listItem));
            }
        }

        void DuplicateAccessory(ListItem accessoryItem)
        {
            if (accessoryItem != null)
            {
                var items = new List<ListItem> { accessoryItem };
                DuplicateAccessory(items);
            }
        }
        void DuplicateAccessory(List<ListItem> accessoryItems)
        {
            foreach (var item in accessoryItems)
            {
                _viewModel.AccessoryItems.Add(CloneListItem(item));
            }
        }

        void DuplicateVariant(Variant variantItem)
        {
            if (variantItem != null)
            {
                var items = new List<Variant> { variantItem };
                DuplicateVariant(items);
            }
        }
        void DuplicateVariant(List<Variant> variants)
        {
            foreach (var item in variants)
            {
                _viewModel.VehicleVariants.Add(CloneVariant(item));
            }
        }

        /// <summary>
        /// The copy comes from Duplicate on the item viewed as ListItemVariable, then converted
        /// back for storage in the list.
        /// </summary>
        ListItem CloneListItem(ListItem item)
        {
            return (ListItemVariable)((ListItemVariable)item).Duplicate();
        }

        /// <summary>
        /// Builds a new Variant field by field. AccessoryDependencies gets its own list, so editing
        /// the copy's dependencies leaves the original untouched, and a null list stays null. The
        /// other fields are assigned as they are.
        /// </summary>
        Variant CloneVariant(Variant variant)
        {
            return new Variant
            {
                AccessoryDependencies = variant.AccessoryDependencies != null ? new List<string>(variant.AccessoryDependencies) : null,
                Description = variant.Description,
                Group = variant.Group,
                Image = variant.Image,
                InternalName = variant.InternalName,
                Name = variant.Name
            };
        }

        /// <summary>
        /// Removes the selected items from the given collection as one undo batch. Indices come
        /// from the underlying collection, not the filtered view, and removal goes from the highest
        /// index down so earlier indices stay valid. For example, selected items at indices 1 and 3
        /// are removed at 3, then 1. An empty selection pushes nothing.
        /// </summary>
        void DeleteSelectedItems<T>(System.Collections.ObjectModel.ObservableCollection<T> list, ListView listView) where T : class
        {
            var selectedItems = listView.SelectedItems.Cast<T>().ToList();
            if (selectedItems.Any())
            {
                var deletedItems = new List<DeletedItem>();
                foreach (var item in selectedItems.Select(item => new { item, index = list.IndexOf(item) })
                                                  .OrderByDescending(x => x.index)
                                                  .ToList())
                {
                    deletedItems.Add(new DeletedItem { Item = item.item, List = list, Index = item.index });
                    list.RemoveAt(item.index);
                }

                _undoStack.Push(deletedItems);
            }
        }

        /// <summary>
        /// Pops the most recent batch and reinserts it in ascending index order, which rebuilds the
        /// original layout. Continuing the example, inserting at 1 and then at 3 puts both items
        /// back in their old places. Each record carries its own list, so the batch goes back to
        /// whichever collection it came from.
        /// </summary>
        void UndoDelete()
        {
            if (_undoStack.Count > 0)
            {
                var deletedItems = _undoStack.Pop();
                foreach (var deletedItem in deletedItems.OrderBy(x => x.Index))
                {
                    deletedItem.List.Insert(deletedItem.Index, deletedItem.Item);
                }
            }
        }

        /// <summary>
        /// Keyboard shortcuts are sent to the list that holds keyboard focus, checked in the order
        /// sounds, accessories, variants. Ctrl+Z is global and undoes the latest deletion from any
        /// list. Ctrl+C and Ctrl+V act only on accessories and variants. HasFlag means extra
        /// modifiers such as Shift still match.
        /// </summary>
        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                if (SoundItemsListView.IsKeyboardFocusWithin)
                {
                    DeleteSelectedItems(_viewModel.SoundItems, SoundItemsListView);
                }
                else if (AccessoryItemsListView.IsKeyboardFocusWithin)
                {
                    DeleteSelectedItems(_viewModel.AccessoryItems, AccessoryItemsListView);
                }
                else if (VehicleVariantsListView.IsKeyboardFocusWithin)
                {
                    DeleteSelectedItems(_viewModel.VehicleVariants, VehicleVariantsListView);
                }
            }
            else if (e.Key == Key.D && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                if (SoundItemsListView.IsKeyboardFocusWithin)
                {
                    var selected = SoundItemsListView.SelectedItems.Cast<ListItem>().ToList();
                    DuplicateSound(selected);
                }
                else if (AccessoryItemsListView.IsKeyboardFocusWithin)
                {
                    var selected = AccessoryItemsListView.SelectedItems.Cast<ListItem>().ToList();
                    DuplicateAccessory(selected);
                }
                else if (VehicleVariantsListView.IsKeyboardFocusWithin)
                {
                    var selected = VehicleVariantsListView.SelectedItems.Cast<Variant>().ToList();
                    DuplicateVariant(selected);
                }
            }
            else if (e.Key == Key.Z && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                UndoDelete();
            }
            else if (e.Key == Key.C && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                if (AccessoryItemsListView.IsKeyboardFocusWithin)
                {
                    var selected = AccessoryItemsListView.SelectedItems.Cast<ListItem>().ToList();
                    if (selected.Count > 0) CopyAccessoriesToClipboard(selected);
                }
                else if (VehicleVariantsListView.IsKeyboardFocusWithin)
                {
                    var selected = VehicleVariantsListView.SelectedItems.Cast<Variant>().ToList();
                    if (selected.Count > 0) CopyVariantsToClipboard(selected);
                }
            }
            else if (e.Key == Key.V && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                if (AccessoryItemsListView.IsKeyboardFocusWithin)
                {
                    if (CanPasteAccessories())
                        PasteAccessories();
                }
                else if (VehicleVariantsListView.IsKeyboardFocusWithin)
                {
                    if (CanPasteVariants())
                        PasteVariants();
                }
            }
        }
    }
}
