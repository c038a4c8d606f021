/*
 * Plain data classes for titled content boxes, serializable by XmlSerializer; the XmlInclude lets
 * a LinkBox be stored where an InfoBox is declared.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models.InfoBoxes
{
    [XmlInclude(typeof(LinkBox))]
    public class InfoBox
    {
        public string Content { get; set; }

        public string Group { get; set; }

        public Guid Id { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Copies only the four InfoBox properties and always returns a base InfoBox, so a LinkBox
        /// copy loses its Links.
        /// </summary>
        public InfoBox Duplicate()
        {
            return new InfoBox
            {
                Content = Content,
                Group = Group,
                Id = Id,
                Title = Title
            };
        }
    }

    public class Link
    {
        public string Text { get; set; }

        public string Uri { get; set; }
    }

    public class LinkBox : InfoBox
    {
        public List<Link> Links { get; set; }
    }
}
