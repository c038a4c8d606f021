/*
 * Turns a template's variables into one tab per Group value, skipping variables with no Group or
 * no Text. Tabs keep the order in which each group first appears.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2UI.UI.DataElements;
using System.Collections.Generic;
using System.Linq;

namespace ModsStudio2UI.UI.DataConverters
{
    internal class TemplateVariables
    {
        public static List<IItemsTab> Convert(Template template)
        {
            // Every tab also receives the whole template variable list and the display pattern.
            // Underscores in a tab title become spaces after UppercaseFirst.
            return template.Variables
                .Where(v => !string.IsNullOrWhiteSpace(v.Group))
                .Where(v => !string.IsNullOrWhiteSpace(v.Text))
                .GroupBy(v => v.Group)
                .Select(g => new VariableTab(g.Key.UppercaseFirst().Replace('_', ' '), g.ToList(), template.TemplateDisplayPattern, template.Variables))
                .Cast<IItemsTab>().ToList();
        }
    }
}
