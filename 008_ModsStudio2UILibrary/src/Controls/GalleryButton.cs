/*
 * A user control that shows bitmaps of the image files in a folder as a gallery and raises
 * ImageSelected with the bitmap of a clicked image. The OpenButton click handler calls LoadImages,
 * which reads the folder from Path and the file patterns from ImagesFilter. The images are rebuilt
 * on each click, so a change to either property shows only after the next click. The other
 * dependency properties carry defaults only; nothing in this class reads them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ModsStudio2UILibrary.Controls;

/// <summary>
/// Interaction logic for GalleryButton.xaml
/// </summary>
public partial class GalleryButton : UserControl
{
    /// <summary>
    /// Carries the bitmap of the clicked gallery image; required means the object initializer must
    /// set it.
    /// </summary>
    public class ImageSelectedEventArgs : EventArgs
    {
        public required BitmapImage SelectedImage { get; set; }
    }

    #region Dependency Property Registration
    /// <summary>
    /// Defaults here and below: "Open gallery", 3 columns, the system window and border brushes,
    /// "*.png", unbounded maximum sizes and an empty Path.
    /// </summary>
    public static readonly DependencyProperty ButtonTextProperty =
        DependencyProperty.Register("ButtonText", typeof(string), typeof(GalleryButton),
            new PropertyMetadata("Open gallery"));
    public static readonly DependencyProperty ColumnsProperty =
        DependencyProperty.Register("Columns", typeof(int), typeof(GalleryButton),
            new PropertyMetadata(3));
    public static readonly DependencyProperty GalleryBackgroundProperty =
        DependencyProperty.Register("GalleryBackground", typeof(Brush), typeof(GalleryButton),
            new PropertyMetadata(SystemColors.WindowBrush));
    public static readonly DependencyProperty GalleryBorderBrushProperty =
        DependencyProperty.Register("GalleryBorderBrush", typeof(Brush), typeof(GalleryButton),
            new PropertyMetadata(SystemColors.ActiveBorderBrush));
    /// <summary>
    /// Several patterns can be joined with '|': "*.png|*.jpg" leads to two GetFiles calls, one per
    /// pattern.
    /// </summary>
    public static readonly DependencyProperty ImagesFilterProperty =
        DependencyProperty.Register("ImagesFilter", typeof(string), typeof(GalleryButton),
            new PropertyMetadata("*.png"));
    public static readonly DependencyProperty MaxGalleryHeightProperty =
        DependencyProperty.Register("MaxGalleryHeight", typeof(double), typeof(GalleryButton),
            new PropertyMetadata(double.PositiveInfinity));
    public static readonly DependencyProperty MaxGalleryWidthProperty =
        DependencyProperty.Register("MaxGalleryWidth", typeof(double), typeof(GalleryButton),
            new PropertyMetadata(double.PositiveInfinity));
    /// <summary>
    /// The empty default makes Directory.Exists false, so LoadImages leaves the gallery untouched
    /// until a real folder is set.
    /// </summary>
    public static readonly DependencyProperty PathProperty =
        DependencyProperty.Register("Path", typeof(string), typeof(GalleryButton),
            new PropertyMetadata(string.Empty));
    #endregion

    public string ButtonText
    { 
        get => (string)GetValue(ButtonTextProperty); 
        set => SetValue(ButtonTextProperty, value);
    }
    public int Columns 
    { 
        get => (int)GetValue(ColumnsProperty); 
        set => SetValue(ColumnsProperty, value);
    }
    public Brush GalleryBackground 
    { 
        get => (Brush)GetValue(GalleryBackgroundProperty); 
        set => SetValue(GalleryBackgroundProperty, value);
    }
    public Brush GalleryBorderBrush 
    { 
        get => (Brush)GetValue(GalleryBorderBrushProperty); 
        set => SetValue(GalleryBorderBrushProperty, value);
    }
    /// <summary>
    /// Gives callers access to the inner toggle button's state and events.
    /// </summary>
    public ToggleButton GalleryToggleButton => OpenButton;
    public string ImagesFilter 
    { 
        get => (string)GetValue(ImagesFilterProperty); 
        set => SetValue(ImagesFilterProperty, value);
    }
    public double MaxGalleryHeight 
    { 
        get => (double)GetValue(MaxGalleryHeightProperty); 
        set => SetValue(MaxGalleryHeightProperty, value);
    }
    public double MaxGalleryWidth 
    { 
        get => (double)GetValue(MaxGalleryWidthProperty); 
        set => SetValue(MaxGalleryWidthProperty, value);
    }
    /// <summary>
    /// Path to the images 
    /// </summary>
    public string Path 
    { 
        get => (string)GetValue(PathProperty); 
        set => SetValue(PathProperty, value);
    }

    /// <summary>
    /// Invoked when one of the gallery's images is selected.
    /// </summary>
    public event EventHandler<ImageSelectedEventArgs>? ImageSelected;

    public GalleryButton() => InitializeComponent();

    /// <summary>
    /// Only a Border whose DataContext is a BitmapImage raises the event; clicks on any other
    /// element are ignored.
    /// </summary>
    private void Border_MouseUp(object sender, MouseButtonEventArgs e)
    {
        if (sender is Border border && border.DataContext is BitmapImage image)
        {
            ImageSelected?.Invoke(this, new ImageSelectedEventArgs() { SelectedImage = image });
        }
    }

    /// <summary>
    /// When Path is missing, the previous ItemsSource stays in place and no error is raised.
    /// </summary>
    private void LoadImages()
    {
        if (Directory.Exists(Path))
        {
            // A file that matches two patterns is listed twice. Results follow the pattern order,
            // then the order GetFiles returns.
            var fileList = ImagesFilter
                .Split('|')
                .SelectMany(filter => Directory.GetFiles(Path, filter));

            // The query is deferred: files are listed and bitmaps created only when the gallery
            // enumerates ItemsSource, so disk errors surface at that point and not here.
            ImageGallery.ItemsSource = fileList
                .Select(file => new BitmapImage(new Uri(file)));
        }
    }

    private void OpenButton_Click(object sender, RoutedEventArgs e) => LoadImages();
}
