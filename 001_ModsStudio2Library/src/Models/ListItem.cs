/*
 * A plain text/value item with an optional group, image and description. Implicit operators
 * convert it both ways to ListItemVariable by copying the five string properties into a new
 * object. ToString returns Text, so the item displays as its Text wherever ToString is used.
 */
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;

using System.Xml.Serialization;

namespace ModsStudio2Library.Models
{
    public class ListItem
    {
        public static implicit operator ListItem(ListItemVariable liv) => new ListItem
        {
            Group = liv.Group,
            Text = liv.Text,
            Value = liv.Value,
            Image = liv.Image,
            Description = liv.Description
        };

        public static implicit operator ListItemVariable(ListItem li) => new ListItemVariable
        {
            Group = li.Group,
            Text = li.Text,
            Value = li.Value,
            Image = li.Image,
            Description = li.Description
        };

        public string Description { get; set; }
        public string Group { get; set; }
        public string Image { get; set; }
        public string Text { get; set; }
        public string Value { get; set; }

        public override string ToString() => Text;
    }
}
