// Stand-in for the Extended WPF Toolkit (Xceed), which is not served: plain WPF controls with only
// the members and the XAML namespace (http://schemas.xceed.com/wpf/xaml/toolkit) the suite uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.PropertyGrid")]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A list whose items each carry a check box; the checked ones are SelectedItems. SelectedItemsOverride,
    /// when set, is kept equal to the checked items both ways; each tick or untick raises ItemSelectionChanged.
    /// </summary>
    public class CheckListBox : ListBox
    {
        public static readonly DependencyProperty SelectedItemsOverrideProperty = DependencyProperty.Register(
            nameof(SelectedItemsOverride), typeof(System.Collections.IList), typeof(CheckListBox),
            new PropertyMetadata(null, (d, e) => ((CheckListBox)d).OnSelectedItemsOverrideChanged(e.OldValue, e.NewValue)));

        public static readonly RoutedEvent ItemSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(ItemSelectionChanged), RoutingStrategy.Bubble, typeof(Primitives.ItemSelectionChangedEventHandler), typeof(CheckListBox));

        private bool _syncing;

        public CheckListBox()
        {
            SelectionMode = SelectionMode.Multiple;
        }

        protected override DependencyObject GetContainerForItemOverride() => new CheckListBoxItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is CheckListBoxItem;

        public event Primitives.ItemSelectionChangedEventHandler ItemSelectionChanged
        {
            add => AddHandler(ItemSelectionChangedEvent, value);
            remove => RemoveHandler(ItemSelectionChangedEvent, value);
        }

        public System.Collections.IList SelectedItemsOverride
        {
            get => (System.Collections.IList)GetValue(SelectedItemsOverrideProperty);
            set => SetValue(SelectedItemsOverrideProperty, value);
        }

        private void OnSelectedItemsOverrideChanged(object oldValue, object newValue)
        {
            if (oldValue is System.Collections.Specialized.INotifyCollectionChanged oldList) oldList.CollectionChanged -= OverrideCollectionChanged;
            if (newValue is System.Collections.Specialized.INotifyCollectionChanged newList) newList.CollectionChanged += OverrideCollectionChanged;
            SyncFromOverride();
        }

        private void OverrideCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => SyncFromOverride();

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            SyncFromOverride();
        }

        /// <summary>Ticks exactly the items of SelectedItemsOverride that are in the list.</summary>
        private void SyncFromOverride()
        {
            var wanted = SelectedItemsOverride;
            if (wanted == null || _syncing) return;
            foreach (var item in SelectedItems.Cast<object>().ToList())
                if (!wanted.Contains(item)) SelectedItems.Remove(item);
            foreach (var item in wanted.Cast<object>().ToList())
                if (Items.Contains(item) && !SelectedItems.Contains(item)) SelectedItems.Add(item);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var wanted = SelectedItemsOverride;
            _syncing = true;
            try
            {
                foreach (var item in e.RemovedItems)
                {
                    if (wanted != null && wanted.Contains(item)) wanted.Remove(item);
                    RaiseEvent(new Primitives.ItemSelectionChangedEventArgs(ItemSelectionChangedEvent, this, item, false));
                }
                foreach (var item in e.AddedItems)
                {
                    if (wanted != null && !wanted.Contains(item)) wanted.Add(item);
                    RaiseEvent(new Primitives.ItemSelectionChangedEventArgs(ItemSelectionChangedEvent, this, item, true));
                }
            }
            finally
            {
                _syncing = false;
            }
        }
    }

    /// <summary>A text box bound to a nullable number; ValueChanged is raised when the number changes.</summary>
    public class UpDownBase<T> : TextBox where T : struct
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
            {
                var upDown = (UpDownBase<T>)d;
                upDown.Text = e.NewValue?.ToString();
                upDown.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
            }));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(ValueChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add => AddHandler(ValueChangedEvent, value);
            remove => RemoveHandler(ValueChangedEvent, value);
        }

        public T? Value
        {
            get => (T?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
            // Clearing the text keeps the last Value here, because an empty string is not a valid
            // number. In Xceed's up-down controls, empty text sets Value to null.
            if (converter.IsValid(Text))
            {
                Value = (T)converter.ConvertFromString(Text);
            }
        }
    }

    /// <summary>An item of a CheckListBox: a check box showing whether it is selected, then its content.</summary>
    public class CheckListBoxItem : ListBoxItem
    {
        static CheckListBoxItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckListBoxItem), new FrameworkPropertyMetadata(typeof(CheckListBoxItem)));
        }
    }

    public class IntegerUpDown : UpDownBase<int>
    {
    }

    public class DecimalUpDown : UpDownBase<decimal>
    {
    }

    /// <summary>A text box showing its Watermark while it is empty.</summary>
    public class WatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(
            nameof(Watermark), typeof(object), typeof(WatermarkTextBox));

        static WatermarkTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WatermarkTextBox), new FrameworkPropertyMetadata(typeof(WatermarkTextBox)));
        }

        public object Watermark
        {
            get => GetValue(WatermarkProperty);
            set => SetValue(WatermarkProperty, value);
        }
    }

    /// <summary>A number box whose Up and Down keys step the value by Increment, not below Minimum.</summary>
    public class DoubleUpDown : UpDownBase<double>
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum), typeof(double), typeof(DoubleUpDown), new PropertyMetadata(double.MinValue));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            nameof(Increment), typeof(double), typeof(DoubleUpDown), new PropertyMetadata(1.0));

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Increment
        {
            get => (double)GetValue(IncrementProperty);
            set => SetValue(IncrementProperty, value);
        }

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            var step = e.Key == System.Windows.Input.Key.Up ? Increment : e.Key == System.Windows.Input.Key.Down ? -Increment : 0;
            if (step == 0) return;
            // There is no Maximum here, unlike Xceed's DoubleUpDown, so stepping up has no upper
            // bound.
            Value = Math.Max(Minimum, (Value ?? 0) + step);
            e.Handled = true;
        }
    }

    /// <summary>A colour picker: a text box taking a colour name or #AARRGGBB, shown in that colour.</summary>
    public class ColorCanvas : TextBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            nameof(SelectedColor), typeof(Color?), typeof(ColorCanvas),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
            {
                var canvas = (ColorCanvas)d;
                var color = (Color?)e.NewValue;
                canvas.Background = color.HasValue ? new SolidColorBrush(color.Value) : null;
                // Light text on dark colours; a see-through colour counts as lighter, being shown over white.
                var c = color ?? Colors.White;
                canvas.Foreground = (0.299 * c.R + 0.587 * c.G + 0.114 * c.B) * c.A / 255 + (255 - c.A) < 128 ? Brushes.White : Brushes.Black;
                // The text being typed stays as typed.
                if (!canvas._typing) canvas.Text = color?.ToString();
                canvas.RaiseEvent(new RoutedPropertyChangedEventArgs<Color?>((Color?)e.OldValue, color, SelectedColorChangedEvent));
            }));

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(SelectedColorChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color?>), typeof(ColorCanvas));

        public event RoutedPropertyChangedEventHandler<Color?> SelectedColorChanged
        {
            add => AddHandler(SelectedColorChangedEvent, value);
            remove => RemoveHandler(SelectedColorChangedEvent, value);
        }

        private bool _typing;

        public ColorCanvas()
        {
            MinWidth = 120;
        }

        public Color? SelectedColor
        {
            get => (Color?)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            var converter = new ColorConverter();
            // Text that is not (yet) a colour leaves the selected colour as it is.
            if (converter.IsValid(Text) && converter.ConvertFrom(Text) is Color color)
            {
                _typing = true;
                SelectedColor = color;
                _typing = false;
            }
        }
    }

    /// <summary>A button that opens DropDownContent below it; Closed is raised when it closes.</summary>
    public class DropDownButton : ContentControl
    {
        public static readonly DependencyProperty DropDownContentProperty = DependencyProperty.Register(
            nameof(DropDownContent), typeof(object), typeof(DropDownButton));

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen), typeof(bool), typeof(DropDownButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
            {
                if (!(bool)e.NewValue) ((DropDownButton)d).RaiseEvent(new RoutedEventArgs(ClosedEvent));
            }));

        public static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent(
            nameof(Closed), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DropDownButton));

        static DropDownButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownButton), new FrameworkPropertyMetadata(typeof(DropDownButton)));
        }

        public object DropDownContent
        {
            get => GetValue(DropDownContentProperty);
            set => SetValue(DropDownContentProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public event RoutedEventHandler Closed
        {
            add => AddHandler(ClosedEvent, value);
            remove => RemoveHandler(ClosedEvent, value);
        }
    }

    /// <summary>Its content, covered by BusyContent and a progress bar (styled by ProgressBarStyle) while IsBusy.</summary>
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            nameof(IsBusy), typeof(bool), typeof(BusyIndicator));

        public static readonly DependencyProperty BusyContentProperty = DependencyProperty.Register(
            nameof(BusyContent), typeof(object), typeof(BusyIndicator));

        public static readonly DependencyProperty ProgressBarStyleProperty = DependencyProperty.Register(
            nameof(ProgressBarStyle), typeof(Style), typeof(BusyIndicator));

        static BusyIndicator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BusyIndicator), new FrameworkPropertyMetadata(typeof(BusyIndicator)));
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public object BusyContent
        {
            get => GetValue(BusyContentProperty);
            set => SetValue(BusyContentProperty, value);
        }

        public Style ProgressBarStyle
        {
            get => (Style)GetValue(ProgressBarStyleProperty);
            set => SetValue(ProgressBarStyleProperty, value);
        }
    }
}
