using ModsStudio2Library.Models.Variables;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors
{
    /// <summary>
    /// Interaction logic for FloatEditor.xaml
    /// </summary>
    public partial class FloatEditor : UserControl
    {
        public FloatEditor()
        {
            InitializeComponent();
            Loaded += FloatEditor_Loaded;
        }

        private void DecimalEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (DataContext is FloatVariable variable)
            {
                // An empty box counts as 0, so clearing the field stores 0 rather than no value.
                var value = DecimalEditor.Value.HasValue ? (float)DecimalEditor.Value.Value : 0;
                variable.SetValue(value);
            }
        }

        /// <summary>
        /// Validators run once on load so the variable's validity reflects its starting value
        /// before any edit.
        /// </summary>
        private void FloatEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is not FloatVariable variable)
                return;

            // Setting the first value sets whether the variable is valid in the first place
            variable.UpdateValidators();
        }
    }
}
