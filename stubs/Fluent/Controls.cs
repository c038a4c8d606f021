// Stand-in for Fluent.Ribbon, which is not served: plain WPF controls with only the members and the
// XAML namespace (urn:fluent-ribbon) the suite uses. Their templates are in Themes/Generic.xaml.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("urn:fluent-ribbon", "Fluent")]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Fluent
{
    /// <summary>The ribbon window: a plain window.</summary>
    public class RibbonWindow : Window
    {
    }

    /// <summary>The ribbon: its tabs are RibbonTabItems; its Menu (the Backstage) sits left of the tabs.</summary>
    public class Ribbon : TabControl
    {
        public static readonly DependencyProperty MenuProperty = DependencyProperty.Register(
            nameof(Menu), typeof(UIElement), typeof(Ribbon));

        static Ribbon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(typeof(Ribbon)));
        }

        public UIElement Menu
        {
            get => (UIElement)GetValue(MenuProperty);
            set => SetValue(MenuProperty, value);
        }
    }

    /// <summary>The File button of the ribbon: while IsOpen its content covers the window.</summary>
    public class Backstage : ContentControl
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen), typeof(bool), typeof(Backstage),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            nameof(Header), typeof(object), typeof(Backstage), new PropertyMetadata("File"));

        static Backstage()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Backstage), new FrameworkPropertyMetadata(typeof(Backstage)));
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }
    }

    /// <summary>The backstage's pages, listed on the left; every item (tabs and buttons) counts in SelectedIndex.</summary>
    public class BackstageTabControl : TabControl
    {
        public BackstageTabControl()
        {
            TabStripPlacement = Dock.Left;
        }
    }

    /// <summary>A page of the backstage.</summary>
    public class BackstageTabItem : TabItem
    {
    }

    /// <summary>A list of items shown as tiles that wrap.</summary>
    public class Gallery : ListBox
    {
        static Gallery()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Gallery), new FrameworkPropertyMetadata(typeof(Gallery)));
        }

        protected override DependencyObject GetContainerForItemOverride() => new GalleryItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is GalleryItem;
    }

    /// <summary>
    /// A tile of a Gallery. Its parts take no mouse hits, so a click's OriginalSource is the item itself,
    /// whose DataContext is the item shown.
    /// </summary>
    public class GalleryItem : ListBoxItem
    {
        static GalleryItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GalleryItem), new FrameworkPropertyMetadata(typeof(GalleryItem)));
        }

        protected override System.Windows.Media.HitTestResult HitTestCore(System.Windows.Media.PointHitTestParameters hitTestParameters)
            => new System.Windows.Media.PointHitTestResult(this, hitTestParameters.HitPoint);
    }

    /// <summary>A ribbon tab: its groups sit side by side.</summary>
    [ContentProperty(nameof(Groups))]
    public class RibbonTabItem : TabItem
    {
        public RibbonTabItem()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            Content = panel;
            Groups = panel.Children;
        }

        public UIElementCollection Groups { get; }
    }

    /// <summary>A group of ribbon controls with its header below them.</summary>
    public class RibbonGroupBox : HeaderedItemsControl
    {
        static RibbonGroupBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonGroupBox), new FrameworkPropertyMetadata(typeof(RibbonGroupBox)));
        }
    }

    /// <summary>A button showing its Header.</summary>
    public class Button : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            nameof(Header), typeof(object), typeof(Button), new PropertyMetadata(null, (d, e) => ((Button)d).Content = e.NewValue));

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }
    }

    /// <summary>A check box showing its Header.</summary>
    public class CheckBox : System.Windows.Controls.CheckBox
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            nameof(Header), typeof(object), typeof(CheckBox), new PropertyMetadata(null, (d, e) => ((CheckBox)d).Content = e.NewValue));

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }
    }

    /// <summary>A combo box with its Header to the left.</summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            nameof(Header), typeof(object), typeof(ComboBox));

        static ComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBox), new FrameworkPropertyMetadata(typeof(ComboBox)));
        }

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }
    }

    /// <summary>A button showing its Header that opens its content below it; DropDownClosed is raised when it closes.</summary>
    public class DropDownButton : HeaderedContentControl
    {
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            nameof(IsDropDownOpen), typeof(bool), typeof(DropDownButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
            {
                if (!(bool)e.NewValue) ((DropDownButton)d).DropDownClosed?.Invoke(d, EventArgs.Empty);
            }));

        static DropDownButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownButton), new FrameworkPropertyMetadata(typeof(DropDownButton)));
        }

        public event EventHandler DropDownClosed;

        public bool IsDropDownOpen
        {
            get => (bool)GetValue(IsDropDownOpenProperty);
            set => SetValue(IsDropDownOpenProperty, value);
        }
    }
}
