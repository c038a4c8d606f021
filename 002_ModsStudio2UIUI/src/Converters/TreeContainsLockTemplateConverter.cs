/*
 * Reports, as a bool, whether a tree collection holds any item whose data type carries
 * ForceModLockAttribute, searching nested groups recursively. The parameter can invert the answer.
 * The class is not a MarkupExtension, so XAML has to create it as a resource before using it.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Attributes;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2UI.UI.DataElements;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;

namespace ModsStudio2UI.UI.Converters
{
    public class TreeContainsLockTemplateConverter : IValueConverter
    {
        /// <summary>
        /// Stops at the first marked item. Groups are searched depth first in collection order, and
        /// entries that are neither TreeItem nor TreeGroup are skipped.
        /// </summary>
        private bool ContainsLockedItem(System.Collections.Generic.IEnumerable<object> items)
        {
            foreach (var item in items)
            {
                if (item is TreeItem treeItem)
                {
                    if (System.Attribute.IsDefined(treeItem.Data.GetType(), typeof(ForceModLockAttribute)))
                    {
                        return true;
                    }
                }
                else if (item is TreeGroup group)
                {
                    if (ContainsLockedItem(group.Items))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("ConvertBack is not supported.");
        }

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool hasLockedTemplate = false;

            // Only an ObservableCollection<object> is scanned. Any other value, null included,
            // counts as holding no locked template.
            if (value is ObservableCollection<object> items)
            {
                hasLockedTemplate = ContainsLockedItem(items);
            }

            bool invert = false;
            // A bool true, or the string true in any letter case, inverts the result, so with the
            // parameter True a tree holding a locked item yields false.
            if (parameter is bool b)
            {
                invert = b;
            }
            else if (parameter is string s && s.Equals("true", System.StringComparison.OrdinalIgnoreCase))
            {
                invert = true;
            }

            if (invert)
            {
                hasLockedTemplate = !hasLockedTemplate;
            }

            return hasLockedTemplate;
        }
    }
}
