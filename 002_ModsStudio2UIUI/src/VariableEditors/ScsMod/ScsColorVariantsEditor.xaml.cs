/*
 * Edits a ScsColorVariantsVariable, whose value is a flat sequence of ScsColorVariable entries, by
 * showing it as rows of four colors in an ItemsControl. LoadRowsFromVariable splits the value into
 * ColorRow objects and binds them; it runs both when the DataContext changes and when the control
 * loads. Each edit (adding a row, removing a row, clearing a color or picking a color) changes the
 * rows in place. SaveRowsToVariable then flattens the rows back into the variable and refreshes
 * its validators. ScsColorToBrushConverter turns each color into a brush for display.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Types.ScsMod;
using ModsStudio2UI.UI.Controls;
using ModsStudio2UI.Utils;
using Color = System.Windows.Media.Color;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsColorVariantsEditor : UserControl
    {
        /// <summary>
        /// Holds the current rows and serves as the ItemsSource; reloading replaces the instance
        /// rather than clearing it, so handlers act on whichever collection was bound last.
        /// </summary>
        private ObservableCollection<ColorRow> _rows = new ObservableCollection<ColorRow>();

        public ScsColorVariantsEditor()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
            this.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            LoadRowsFromVariable();
        }

        /// <summary>
        /// One displayed variant with four color slots that hold the variable's own
        /// ScsColorVariable objects, so editing a slot edits the value's entries directly; the Id
        /// is new each time rows are built.
        /// </summary>
        private class ColorRow
        {
            public Guid Id { get; set; } = Guid.NewGuid();
            public ScsColorVariable C0 { get; set; }
            public ScsColorVariable C1 { get; set; }
            public ScsColorVariable C2 { get; set; }
            public ScsColorVariable C3 { get; set; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            LoadRowsFromVariable();
            var dataContext = this.DataContext as ScsColorVariantsVariable;
            if (dataContext != null)
            {
                dataContext.UpdateValidators();
            }
        }

        private void LoadRowsFromVariable()
        {
            // Starts empty, so a missing DataContext or a null value binds an empty list.
            _rows = new ObservableCollection<ColorRow>();
            var dataContext = this.DataContext as ScsColorVariantsVariable;
            if (dataContext?.Value != null)
            {
                var all = dataContext.Value.ToList();

                // Pad to multiple of 4 with empty variables.
                while (all.Count % 4 != 0)
                    all.Add(new ScsColorVariable());

                for (var i = 0; i < all.Count; i += 4)
                    _rows.Add(
                        new ColorRow
                        {
                            C0 = all[i],
                            C1 = all[i + 1],
                            C2 = all[i + 2],
                            C3 = all[i + 3],
                        });
            }

            // Bind ItemsControl
            var itemsControl = (ItemsControl)WpfHelper.FindUid(this, "rowsItemsControl");
            itemsControl.ItemsSource = _rows;
        }

        private void SaveRowsToVariable()
        {
            var dataContext = this.DataContext as ScsColorVariantsVariable;
            if (dataContext == null)
                return;

            // Flattens in row order, slot 0 to 3, so the saved length is always a multiple of
            // four.
            var flat = _rows.SelectMany(r => new[] { r.C0, r.C1, r.C2, r.C3 }).ToArray();
            dataContext.SetValue(flat);
            dataContext.UpdateValidators();
        }

        private void AddVariantButton_Click(object sender, RoutedEventArgs e)
        {
            _rows.Add(new ColorRow
            {
                C0 = new ScsColorVariable(),
                C1 = new ScsColorVariable(),
                C2 = new ScsColorVariable(),
                C3 = new ScsColorVariable()
            });
            SaveRowsToVariable();
        }

        private void RemoveRowButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn && btn.Tag is ColorRow row)
            {
                _rows.Remove(row);
                SaveRowsToVariable();
            }
        }

        /// <summary>
        /// Each column's clear button passes its slot index to the shared helper; the button's Tag
        /// must carry the row.
        /// </summary>
        private void Clear0_Click(object sender, RoutedEventArgs e) => ClearIndex(sender, 0);
        private void Clear1_Click(object sender, RoutedEventArgs e) => ClearIndex(sender, 1);
        private void Clear2_Click(object sender, RoutedEventArgs e) => ClearIndex(sender, 2);
        private void Clear3_Click(object sender, RoutedEventArgs e) => ClearIndex(sender, 3);

        private void ClearIndex(object sender, int index)
        {
            if (sender is Button btn && btn.Tag is ColorRow row)
            {
                var variants = new[] { row.C0, row.C1, row.C2, row.C3 };
                var c = variants[index];
                // Clearing sets the color to black rather than removing the slot, which keeps the
                // four-per-row layout.
                c.R = 0; c.G = 0; c.B = 0;
                var itemsControl = (ItemsControl)WpfHelper.FindUid(this, "rowsItemsControl");
                // ColorRow raises no change notifications and the slot still refers to the same
                // object, so Refresh rebuilds the items to make the new color show.
                itemsControl.Items.Refresh();
                SaveRowsToVariable();
            }
        }

        /// <summary>
        /// Each swatch forwards its slot index; the clicked element's DataContext must be the row
        /// supplied by the item template.
        /// </summary>
        private void Rect0_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => PickColorAtIndex(sender, 0);
        private void Rect1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => PickColorAtIndex(sender, 1);
        private void Rect2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => PickColorAtIndex(sender, 2);
        private void Rect3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => PickColorAtIndex(sender, 3);

        private void PickColorAtIndex(object sender, int index)
        {
            if (sender is FrameworkElement fe && fe.DataContext is ColorRow row)
            {
                var dlg = new UI.ToolDialogs.ScsColorPicker();
                if (!dlg.ShowDialog().GetValueOrDefault())
                    return;

                var scsColor = dlg.SelectedSCSColor;
                if (scsColor == null)
                    return;

                var variants = new[] { row.C0, row.C1, row.C2, row.C3 };
                var v = variants[index];
                // Only the color channels are copied onto the existing slot object.
                v.R = (float)(double)scsColor.R;
                v.G = (float)(double)scsColor.G;
                v.B = (float)(double)scsColor.B;

                // Refresh UI
                var itemsControl = (ItemsControl)WpfHelper.FindUid(this, "rowsItemsControl");
                itemsControl.Items.Refresh();

                SaveRowsToVariable();
            }
        }
    }

    public class ScsColorToBrushConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var v = value as ModsStudio2Library.Models.ScsMod.Variables.ScsColorVariable;
            if (v == null)
                return Brushes.Transparent;

            // Channels are clamped to 0..1 as scRGB values with full alpha, so 1.3 shows as 1 and
            // -0.2 as 0; a value that is not a color variable gives a transparent brush.
            float Clamp01(float x) => (x < 0) ? 0 : (x > 1 ? 1 : x);
            return new System.Windows.Media.SolidColorBrush(
                System.Windows.Media.Color.FromScRgb(1,
                    Clamp01(v.R), Clamp01(v.G), Clamp01(v.B)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Display only: DoNothing leaves the source untouched.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
