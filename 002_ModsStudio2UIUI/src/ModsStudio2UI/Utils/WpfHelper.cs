/*
 * Extension methods that walk the WPF visual tree: one searches downward for an element by its
 * Uid, and the other climbs upward to the nearest ancestor of a type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModsStudio2UI.Utils;

public static class WpfHelper
{
    public static UIElement FindUid(this DependencyObject parent, string uid)
    {
        var count = VisualTreeHelper.GetChildrenCount(parent);

        for (var i = 0; i < count; i++)
        {
            // Depth-first: each child is tested and then searched through before its next sibling,
            // so the first match in pre-order wins.
            if (VisualTreeHelper.GetChild(parent, i) is UIElement { } el)
            {
                if (el.Uid == uid)
                {
                    return el;
                }

                el = el.FindUid(uid);

                if (el != null)
                {
                    return el;
                }
            }
        }

        // Checked only after every visual child fails, this reaches Content that is not among the
        // visual children.
        if (parent is ContentControl { Content: UIElement contentEl })
        {
            if (contentEl.Uid == uid)
            {
                return contentEl;
            }

            contentEl = contentEl.FindUid(uid);

            if (contentEl != null)
            {
                return contentEl;
            }
        }

        // Null is returned when nothing matches, despite the non-nullable return type.
        return null!;
    }

    /// <summary>
    /// The nearest visual ancestor of the given type, or null if there is none.
    /// </summary>
    public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
    {
        var parent = VisualTreeHelper.GetParent(child);
        // The walk starts at the parent, so the child itself is never returned, even when it is a
        // T.
        while (parent is not null and not T)
            parent = VisualTreeHelper.GetParent(parent);
        return parent as T;
    }
}
