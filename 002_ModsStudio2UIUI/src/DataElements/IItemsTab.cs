/*
 * Contract for a tab that exposes a title and an untyped item list.
 */
using System.Collections.Generic;

namespace ModsStudio2UI.UI.DataElements
{
    public interface IItemsTab
    {
        List<object> TabItems { get; }

        string TabTitle { get; }
    }
}
