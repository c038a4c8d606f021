namespace ModsStudio2UI.UI.Pages;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for ModTemplatesGallery.xaml
/// </summary>
public partial class ModTemplatesGallery : Page
{
    #region Constructors

    /// <summary>
    /// Markup-only page; the code-behind just initializes the component.
    /// </summary>
    public ModTemplatesGallery()
    {
        this.InitializeComponent();
    }
    #endregion
}
