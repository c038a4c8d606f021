/*
 * Update policy choices, each with a Description that holds its user-facing text.
 */
using System.ComponentModel;

namespace ModsStudio2Library.Models;

public enum UpdateBehavior {
	[Description("Ask before updating")]
	Ask, 
	[Description("Automatically download and install updates")]
	Auto, 
	[Description("Do nothing")]
	Nothing
}
