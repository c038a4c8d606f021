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

    /// <summary>The ribbon: its tabs are RibbonTabItems.</summary>
    public class Ribbon : TabControl
    {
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
