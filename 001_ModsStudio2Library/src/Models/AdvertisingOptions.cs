/*
 * Defines an options page with two advertising switches. The constructor sets the inherited Text
 * and Group that name and file the page, and the attributes give each switch its category, label
 * and help text.
 */
using ModsStudio2Library.Utils;

using System.ComponentModel;

namespace ModsStudio2Library.Models
{
    public class AdvertisingOptions : Options
    {
        public AdvertisingOptions()
        {
            Text = "Advertisements";
            Group = "PRO Options";
        }

        [Category("Ads in MS2")]
        [DisplayName("1. Show CalneDex ads")]
        [Description("If on, you will see ads for our games and other products made or sold by us.")]
        public bool ShowRoadsideAds { get; set; }

        [Category("Ads in MS2")]
        [DisplayName("2. Show third party ads")]
        [Description("If on, you will see ads for our selected partners and their products or services.")]
        public bool ShowThirdPartyAds { get; set; }
    }
}
