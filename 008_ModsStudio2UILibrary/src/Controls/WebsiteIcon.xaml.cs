/*
 * Shows a website's favicon. Each time Uri changes, an absolute URI is cut down to its host, while
 * any other text is sent as is. The icon is then downloaded at 32 pixels from Google's favicon
 * service and put into IconImage. A failed or unsuccessful request leaves the current image as it
 * was.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ModsStudio2UILibrary.Controls;

/// <summary>
/// Interaction logic for WebsiteIcon.xaml
/// </summary>
public partial class WebsiteIcon : UserControl
{
    #region Dependency Property Registration
    public static readonly DependencyProperty UriProperty =
        DependencyProperty.Register("Uri", typeof(string), typeof(WebsiteIcon), 
            new PropertyMetadata(string.Empty, OnUriChanged));
    #endregion

    public string Uri 
    { 
        get => (string)GetValue(UriProperty); 
        set => SetValue(UriProperty, value); 
    }

    public WebsiteIcon() => InitializeComponent();

    /// <summary>
    /// Returns null for blank input, a non-success status or any exception, so the caller needs
    /// only a null check.
    /// </summary>
    private async Task<BitmapImage?> FetchIcon(string domain)
    {
        if (string.IsNullOrWhiteSpace(domain))
        {
            return null;
        }

        try
        {
            int size = 32;
            // Generate a URI to fetch the icon from Google's favicon service
            string faviconUri = $"https://www.google.com/s2/favicons?domain={domain}&sz={size}";

            using HttpClient client = new();
            // This will automatically follow redirects
            var response = await client.GetAsync(faviconUri);
            if (response.IsSuccessStatusCode)
            {
                using var stream = await response.Content.ReadAsStreamAsync();
                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // OnLoad reads the whole stream during EndInit, which is why the using block can
                // dispose the stream right after the method returns.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = stream;
                bitmapImage.EndInit();
                bitmapImage.Freeze(); // Important for use across threads
                return bitmapImage;
            }
        }
        catch
        {
        }

        return null;
    }

    private async static void OnUriChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (WebsiteIcon)d;
        string uriString = (string)e.NewValue;

        if (System.Uri.TryCreate(uriString, UriKind.Absolute, out var result))
        {
            uriString = result.Host;
        }

        BitmapImage? icon = await control.FetchIcon(uriString);
        if (icon is not null)
        {
            control.Dispatcher.Invoke(() => control.IconImage.Source = icon);
        }
    }
}
