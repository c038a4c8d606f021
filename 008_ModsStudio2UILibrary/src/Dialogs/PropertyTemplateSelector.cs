/*
 * Picks the editor template for an EditDialog row from the property's declared type. It checks
 * string, int and bool first, then any other enumerable, and uses DefaultTemplate for everything
 * else.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UILibrary.Dialogs
{

    public class PropertyTemplateSelector : DataTemplateSelector
    {

        public DataTemplate StringTemplate { get; set; }
        public DataTemplate IntTemplate { get; set; }
        public DataTemplate BoolTemplate { get; set; }
        public DataTemplate ListTemplate { get; set; }
        public DataTemplate DefaultTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var propertyViewModel = item as PropertyViewModel;
            // Items that are not PropertyViewModels fall back to the base selector.
            if (propertyViewModel == null) return base.SelectTemplate(item, container);

            // Type matches are exact, so int? or long get DefaultTemplate.
            if (propertyViewModel.PropertyType == typeof(string))
                return StringTemplate;
            if (propertyViewModel.PropertyType == typeof(int))
                return IntTemplate;
            if (propertyViewModel.PropertyType == typeof(bool))
                return BoolTemplate;
            // Arrays, lists and dictionaries all land here, because any IEnumerable except string
            // qualifies.
            if (typeof(IEnumerable).IsAssignableFrom(propertyViewModel.PropertyType) && propertyViewModel.PropertyType != typeof(string))
                return ListTemplate;

            return DefaultTemplate;
        }
    }

}
