/*
 * Lists the options objects from the options manager in a grouped list and edits the selected one,
 * either in its own view or in a property grid. Choosing an item switches between the two editors.
 * The save button writes back whichever object the property grid holds, choosing the save call by
 * its type. Saving global options also copies gallery and tree settings into the shared app state,
 * and a changed theme leads to a restart prompt. The button reads "Saved!" for two seconds before
 * a one-shot timer restores its text.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils.Managers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Timers;
using Timer = System.Timers.Timer;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid;

namespace ModsStudio2UI.UI.Pages
{
    /// <summary>
    /// Interaction logic for OptionsPage.xaml
    /// </summary>
    public partial class OptionsPage : Page
    {
        /// <summary>
        /// Theme as loaded when the page was built; each save compares against it to decide whether
        /// to offer a restart, and a save does not update it.
        /// </summary>
        private readonly UiThemes _initialTheme;
        
        public OptionsPage()
        {
            InitializeComponent();

            // Items keep this order within each group, because the view only groups and does not
            // sort.
            List<Options> options = new();

            GlobalOptions globalOptions = OptionsManager.LoadGlobalOptions();
            VariableEditorsOptions variableEditorsOptions = OptionsManager.LoadVariableEditorsOptions();
            // One entry per mod project found on disk, so this part can add nothing.
            List<ProjectOptions> projectsOptions = OptionsManager.LoadProjectsOptions(Filesystem.LoadAvailableModProjects());
            AdvertisingOptions advertisingOptions = OptionsManager.LoadAdvertisingOptions();

            _initialTheme = globalOptions.Theme;

            options.Add(globalOptions);
            options.Add(variableEditorsOptions);
            options.AddRange(projectsOptions);
            // File association settings are created fresh rather than loaded.
            options.Add(new FileAssociationsOptions());
            options.Add(advertisingOptions);

            lstOptionsList.ItemsSource = options;
            
            // Grouping goes through the default view of the items source, so the list shows
            // headers keyed by each item's Group property; clearing first ensures only this one
            // description applies.
            CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(lstOptionsList.ItemsSource);
            PropertyGroupDescription groupDescription = new("Group");
            view.GroupDescriptions.Clear();
            view.GroupDescriptions.Add(groupDescription);

            // The first item is selected once the page has loaded, which raises SelectionChanged
            // and shows an editor.
            Loaded += OptionsPage_Loaded;
        }

        /// <summary>
        /// Limits the property grid to properties of the selected object's runtime type that carry
        /// a DisplayName attribute with non-blank text, building one definition per such property.
        /// </summary>
        private void LoadPropertiesWithDisplayNameAttribute()
        {
            PropertyDefinitionCollection properties = new();
            // Uses the concrete type of the selection, so public properties inherited from a base
            // class are included as well.
            IEnumerable<PropertyInfo> classProperties = lstOptionsList.SelectedItem.GetType().GetProperties();

            foreach (PropertyInfo classProperty in classProperties)
            {
                DisplayNameAttribute? attribute = classProperty.GetCustomAttributes(typeof(DisplayNameAttribute), true).Cast<DisplayNameAttribute>().SingleOrDefault();

                if (attribute != null)
                {
                    if (!string.IsNullOrWhiteSpace(attribute.DisplayName)) // Display names with an empty value are not shown
                    {
                        PropertyDefinition propertyDefinition = new()
                        {
                            TargetProperties = new List<string> { classProperty.Name }
                        };

                        properties.Add(propertyDefinition);
                    }

                    propertyGrid.PropertyDefinitions = properties;
                }
            }
        }

        /// <summary>
        /// Items that supply their own view are shown in a frame, and all others are edited in the
        /// property grid; only one of the two editor panels is visible at a time.
        /// </summary>
        private void LstOptionsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstOptionsList.SelectedItem is IViewOptions viewOptions)
            {
                OptionsFrame.Source = viewOptions.View;
                ManualViewOptionsEditor.Visibility = Visibility.Visible;
                PropertyGridOptionsEditor.Visibility = Visibility.Collapsed;
            }
            else
            {
                // The object is assigned before the definitions are rebuilt from its type.
                propertyGrid.SelectedObject = lstOptionsList.SelectedItem;

                LoadPropertiesWithDisplayNameAttribute();

                ManualViewOptionsEditor.Visibility = Visibility.Collapsed;
                PropertyGridOptionsEditor.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Asks whether to restart now; choosing No only closes the prompt.
        /// </summary>
        private static void OfferRestart()
        {
            MessageBoxResult result = MessageBox.Show($"To apply all changes, we neeed to restart Mods Studio 2.{Environment.NewLine}Do you want to restart now?",
                "Restart required", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                App.RestartApplication(false);
            }
        }

        private void OptionsPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Index 0 always exists because the global, editor, file association and advertising
            // entries are added unconditionally; it is the global options entry.
            lstOptionsList.SelectedItem = lstOptionsList.Items.GetItemAt(0);
        }

        /// <summary>
        /// Saves the object held by the property grid, not the list selection, and chooses the save
        /// call by its type; an object that matches no branch is not written, but the button still
        /// shows the saved message.
        /// </summary>
        private void SaveOptionsButton_Click(object sender, RoutedEventArgs e)
        {
            object selectedOption = propertyGrid.SelectedObject;

            if (selectedOption is GlobalOptions globalOptions)
            {
                OptionsManager.SaveGlobalOptions(globalOptions);

                // These settings are copied into the shared state and the tree is refreshed, so
                // they take effect at once, unlike the theme.
                AppState.Instance.ShowCompactModTemplateGallery = globalOptions.CompactModTemplateGallery;
                AppState.Instance.ShowGroupsInModTemplateGallery = globalOptions.GroupsInModTemplateGallery;
                AppState.Instance.ShowGroupsTemplatesInTreeView = globalOptions.GroupsTemplatesInTreeView;
                AppState.Instance.RefreshTreeItems();

                // Example: a theme loaded as one value and saved as another brings up the prompt,
                // while saving it back to the loaded value does not.
                if (globalOptions.Theme != _initialTheme)
                {
                    OfferRestart();
                }
            }
            else if (selectedOption is VariableEditorsOptions variableEditorsOptions)
            {
                OptionsManager.SaveVariableEditorsOptions(variableEditorsOptions);
            }
            else if (selectedOption is ProjectOptions projectOptions)
            {
                OptionsManager.SaveProjectOptions(projectOptions);
            }
            else if (selectedOption is AdvertisingOptions advertisingOptions)
            {
                OptionsManager.SaveAdvertisingOptions(advertisingOptions);
            }

            saveOptionsButton.Content = "Saved!";

            // AutoReset false makes Elapsed fire only once, 2000 ms after the save.
            Timer timer = new() { Interval = 2000, AutoReset = false };
            timer.Elapsed += TimerElapsed;
            timer.Start();
        }

        private void TimerElapsed(object? sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the text change is posted to the page's
            // dispatcher instead of touching the button directly.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                saveOptionsButton.Content = "Save options";
            }));
        }
    }
}
