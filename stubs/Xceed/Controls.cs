// Stand-in for the Extended WPF Toolkit (Xceed), which is not served: plain WPF controls with only
// the members and the XAML namespace (http://schemas.xceed.com/wpf/xaml/toolkit) the suite uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>A list whose items each carry a check box; the checked ones are SelectedItems.</summary>
    public class CheckListBox : ListBox
    {
        public CheckListBox()
        {
            SelectionMode = SelectionMode.Multiple;
        }
    }

    /// <summary>A text box bound to a nullable number.</summary>
    public class UpDownBase<T> : TextBox where T : struct
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((UpDownBase<T>)d).Text = e.NewValue?.ToString()));

        public T? Value
        {
            get => (T?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
            if (converter.IsValid(Text))
            {
                Value = (T)converter.ConvertFromString(Text);
            }
        }
    }

    public class IntegerUpDown : UpDownBase<int>
    {
    }
}
