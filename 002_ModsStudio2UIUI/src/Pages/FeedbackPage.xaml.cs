namespace ModsStudio2UI.UI.Pages;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for FeedbackPage.xaml
/// </summary>
public partial class FeedbackPage : Page
{
    #region Constructors

    /// <summary>
    /// Markup-only page; the code-behind just initializes the component.
    /// </summary>
    public FeedbackPage()
    {
        this.InitializeComponent();
    }
    #endregion
}
