/*
 * Presents a list of info boxes as a tab titled "Template info"; the constructor copies them into
 * a new object list, so later changes to the input list do not show in the tab.
 */
using ModsStudio2Library.Models.InfoBoxes;
using System.Collections.Generic;
using System.Linq;

namespace ModsStudio2UI.UI.DataElements
{
    public class InfoTab : IItemsTab
    {
        public InfoTab(List<InfoBox> tabVariables)
        {
            TabItems = tabVariables.Cast<object>().ToList();
        }

        public List<object> TabItems { get; }

        public string TabTitle
        {
            get { return "Template info"; }
        }
    }
}
