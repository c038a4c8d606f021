/*
 * Edits a list of images, each paired with a string array of what the image suits. Every change
 * follows one path: copy the stored array into a list, change the list, write it back as a new
 * array, rebind the item list and revalidate. Edits inside the nested string array editors bubble
 * up as ValueChanged and also trigger revalidation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsSuitableImageArrayEditor
    {
        public ScsSuitableImageArrayEditor()
        {
            InitializeComponent();

            Loaded += ScsSuitableImageArrayEditor_Loaded;
            
            // Registered on this control, so it catches ValueChanged bubbling up from string array
            // editors placed inside it.
            AddHandler(ScsStringArrayEditor.ValueChangedEvent, new RoutedEventHandler(OnStringArrayEditorValueChanged));
        }
        
        private void OnStringArrayEditorValueChanged(object sender, RoutedEventArgs e)
        {
            // Update validators when the suitable for value changes in the ScsStringArrayEditor
            if (DataContext is not ScsSuitableImageArrayVariable images)
                return;

            images.UpdateValidators();
        }

        private void AddImageButton_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is not ScsSuitableImageArrayVariable imageArray)
                return;

            var images = GetImagesList();

            // Get predefined values for suitable list
            var predefinedValues = string.IsNullOrWhiteSpace(imageArray.PredefinedValueSource) ? null :
                PredefinedValueSources.ConvertToListItemVariableEnumerable(PredefinedValueSources.Get(imageArray))?
                .ToArray();

            // Warn if no truck / trailer selected
            if (predefinedValues is not { Length: > 0 })
            {
                // The image is still added; the missing options are only reported on the status
                // bar.
                AppState.Instance.StatusBarText = "Suitable component data not found. Did you forget to select a truck/trailer?";
            }

            // The new suitable-for list takes its label and internal name from the array variable
            // and starts with no strings.
            var suitableForVar = new ScsStringArrayVariable()
            {
                Text         = imageArray.SuitableForText,
                InternalName = imageArray.SuitableForInternalName,
                PredefinedValues = predefinedValues
            };

            images.Add(new ScsSuitableImageVariable()
            {
                ImageSource   = new ScsImageSourceVariable(),
                SuitableFor   = suitableForVar
            });

            SetImagesValue(images);

            // Scroll to the bottom of the window
            WpfHelper.FindParent<ScrollViewer>(this)?.ScrollToBottom();
        }

        /// <summary>
        /// Returns a new list copied from the stored array, so changes to it take effect only
        /// through SetImagesValue. It is empty when there is no value or the DataContext has
        /// another type.
        /// </summary>
        private List<ScsSuitableImageVariable> GetImagesList()
        {
            if (DataContext is ScsSuitableImageArrayVariable images)
            {
                var value = (ScsSuitableImageVariable[])images.GetValue();

                if (value != null)
                    return [.. value];
            }
            return [];
        }

        private void RemoveItemButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button { } removeButton || DataContext is not ScsSuitableImageArrayVariable) return;

            var images = GetImagesList();

            // The Remove button's Tag holds the Id of its image. If no image matches, Find returns
            // null, Remove changes nothing, and the unchanged list is still written back.
            var imageToRemove = images.Find(i => i.Id == (Guid)removeButton.Tag);
            images.Remove(imageToRemove);
            SetImagesValue(images);
        }

        private void ScsSuitableImageArrayEditor_Loaded(object sender, RoutedEventArgs e)
        {
            // This binds a copy; after the first edit, SetImagesValue rebinds to the variable's
            // own array.
            ChildItemsControl.ItemsSource = GetImagesList();
            
            // Initial validation
            if (DataContext is not ScsSuitableImageArrayVariable images)
                return;

            images.UpdateValidators();
        }

        private void SetImagesValue(List<ScsSuitableImageVariable> imagesList)
        {
            if (DataContext is ScsSuitableImageArrayVariable images)
            {
                images.SetValue(imagesList.ToArray());
                // A new array object is assigned, which makes the ItemsControl rebuild its rows to
                // match.
                ChildItemsControl.ItemsSource = images.Value;
                images.UpdateValidators();
            }
        }
        
        /// <summary>
        /// Public so a parent control can force revalidation.
        /// </summary>
        public void UpdateValidators()
        {
            // Force update validators; called by parent control
            if (DataContext is not ScsSuitableImageArrayVariable images)
                return;

            images.UpdateValidators();
        }
    }
}
