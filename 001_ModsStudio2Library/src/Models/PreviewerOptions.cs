/*
 * Defines the previewer options page: a Layout choice plus a debug flag for 3D view elements that
 * starts true. The constructor leaves the inherited Text and Group unset.
 */
using ModsStudio2Library.Utils;

using System.ComponentModel;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models
{

    public class PreviewerOptions : Options
    {
        [Category("View")]
        [DisplayName("Layout")]
        [Description("Select the layout of the previewer.")]
        public PreviewerLayout Layout { get; set; }

        public bool DebugShow3DViewElements { get; set; } = true;

        public PreviewerOptions() : base()
        {
        }
    }

}
