/*
 * Previewer layouts; the Description attributes hold the text shown for each.
 */
using System.ComponentModel;

namespace ModsStudio2Library.Models;

public enum PreviewerLayout {
    [Description("Split view")]
    Split, 
    [Description("3D view")]
    ThreeD, 
    [Description("Image view")]
    Image
}
