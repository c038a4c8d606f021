using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace ModsStudio2UI.Utils;

public static class ListGroupsHelper
{
    /// <summary>
    /// Groups the list's shown items by their Group when the given items carry one; otherwise the
    /// list is left ungrouped.
    /// </summary>
    public static void ApplyGroupToList<T>(this IEnumerable<T> items, ItemsControl list)
    {
        var view = CollectionViewSource.GetDefaultView(list.ItemsSource);
        if (view?.GroupDescriptions == null)
            return;

        view.GroupDescriptions.Clear();
        var groupProperty = typeof(T).GetProperty("Group");
        if (groupProperty != null && items.Any(i => !string.IsNullOrEmpty(groupProperty.GetValue(i) as string)))
            view.GroupDescriptions.Add(new PropertyGroupDescription("Group"));
    }
}
