using ModsStudio2Library.Models.Variables;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors
{
    /// <summary>
    /// Interaction logic for IntegerEditor.xaml
    /// </summary>
    public partial class IntegerEditor : UserControl
    {
        public IntegerEditor()
        {
            InitializeComponent();
            Loaded += IntegerEditor_Loaded;
        }

        /// <summary>
        /// Validators run on load so validity reflects the starting value before the user edits.
        /// </summary>
        private void IntegerEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is not IntegerVariable variable)
                return;

            // Setting the first value sets whether the variable is valid in the first place
            variable.UpdateValidators();
        }

        private void IntEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (DataContext is IntegerVariable variable)
                variable.SetValue(IntEditor.Value);
        }
    }
}
