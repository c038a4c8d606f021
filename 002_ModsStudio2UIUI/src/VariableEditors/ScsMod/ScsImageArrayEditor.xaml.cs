/*
 * Edits an ScsImageSourceArrayVariable as a list of ScsImageSourceVariable items shown in
 * ChildItemsControl. Each change copies the stored array into a list with GetImagesList and adds
 * or removes an item. It then writes a new array back through SetImagesValue, which also rebinds
 * the items control and reruns the validators.
 */
using ModsStudio2Library.Models.ScsMod.Variables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsImageArrayEditor : UserControl
    {
        public ScsImageArrayEditor()
        {
            InitializeComponent();
            Loaded += ScsImageArrayEditor_Loaded;
        }

        private void AddImageButton_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is ScsImageSourceArrayVariable)
            {

                var imagesList = GetImagesList();

                // New items start empty. After the write-back, the nearest ScrollViewer ancestor,
                // if there is one, scrolls to the bottom to show the new last item.
                imagesList.Add(new ScsImageSourceVariable());

                SetImagesValue(imagesList);
                this.FindParent<ScrollViewer>()?.ScrollToBottom();
            }
        }

        /// <summary>
        /// Returns a new list copy, or an empty list when there is no array or the DataContext does
        /// not match, so callers can change it freely before writing it back.
        /// </summary>
        private List<ScsImageSourceVariable> GetImagesList()
        {
            if (DataContext is ScsImageSourceArrayVariable source)
            {
                var array = (ScsImageSourceVariable[])source.GetValue();
                if (array != null)
                {
                    return array.ToList();
                }
            }
            return new List<ScsImageSourceVariable>();
        }

        private void RemoveItemButton_Click(object sender, RoutedEventArgs e)
        {

            var button = sender as Button;

            if (button is not null && DataContext is ScsImageSourceArrayVariable)
            {
                var imagesList = GetImagesList();

                // Each remove button's Tag holds the Id of its item. If no item matches, Find
                // returns null, Remove changes nothing and the unchanged list is written back.
                var imageToRemove = imagesList.Find(i => i.Id == (Guid)button.Tag);

                imagesList.Remove(imageToRemove);

                SetImagesValue(imagesList);
            }
        }

        private void ScsImageArrayEditor_Loaded(object sender, RoutedEventArgs e)
        {
            ChildItemsControl.ItemsSource = GetImagesList();

            //Trick to make validators work
            if (DataContext is ScsImageSourceArrayVariable sourceVariable)
            {
                sourceVariable.UpdateValidators();
            }
        }

        private void SetImagesValue(List<ScsImageSourceVariable> imagesList)
        {
            if (DataContext is ScsImageSourceArrayVariable sourceVariable)
            {
                sourceVariable.SetValue(imagesList.ToArray());
                // Rebinding to the variable's stored value makes the items control show the new
                // array instead of the old one.
                ChildItemsControl.ItemsSource = sourceVariable.Value;

                // This updates validators for every every element in list
                // But without it validators do not work for some reason
                sourceVariable.UpdateValidators();
            }
        }
    }
}
