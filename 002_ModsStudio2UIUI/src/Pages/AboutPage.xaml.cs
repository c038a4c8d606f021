/*
 * Binds the two patron lists to the shared application state whenever the page loads, so returning
 * to the page shows the current contents rather than those present at construction.
 */
namespace ModsStudio2UI.UI.Pages;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Interaction logic for AboutPage.xaml
/// </summary>
public partial class AboutPage : Page
{
    #region Constructors

    public AboutPage()
    {
        this.InitializeComponent();

        // Loaded can fire again each time the page is shown, so LoadData re-runs on every visit.
        this.Loaded += this.AboutPage_Loaded;
    }
    #endregion

    #region Methods

    private void AboutPage_Loaded(object sender, RoutedEventArgs e)
    {
        this.LoadData();
    }

    public void LoadData()
    {
        try
        {
            this.lstCurrentPatrons.ItemsSource = AppState.Instance.PatronsCurrent!;
            this.lstFormerPatrons.ItemsSource = AppState.Instance.PatronsFormer!;
        }
        catch
        {
        }
    }
    #endregion
}
