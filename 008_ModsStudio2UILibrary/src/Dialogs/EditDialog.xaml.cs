/*
 * Builds a generic editor for any object's public properties. The constructor reads each property
 * by reflection into a PropertyViewModel, takes the display name, description and category from
 * attributes, and exposes the rows through the bindable Properties collection. A change to a row's
 * Value is recorded in a pending-changes map instead of being written back. Only the Save handler
 * copies those values onto the object with PropertyInfo.SetValue, then closes with a true result.
 * The dialog is its own DataContext, so the markup binds to Properties directly.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace ModsStudio2UILibrary.Dialogs
{
    public partial class EditDialog : Window, INotifyPropertyChanged
    {
        private object _editObject;
        /// <summary>
        /// Holds pending edits keyed by property. A property edited several times keeps only its
        /// last value, and properties that were never edited are never written.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<PropertyInfo, object> _changes = new();
        private System.Collections.ObjectModel.ObservableCollection<PropertyViewModel> _properties;
        public System.Collections.ObjectModel.ObservableCollection<PropertyViewModel> Properties
        {
            get => _properties;
            set
            {
                _properties = value;
                OnPropertyChanged(nameof(Properties));
            }
        }

        public EditDialog(object editObject)
        {
            InitializeComponent();
            _editObject = editObject;
            DataContext = this;
            GenerateProperties();
        }

        private void GenerateProperties()
        {

            Properties = new System.Collections.ObjectModel.ObservableCollection<PropertyViewModel>();

            // Each getter runs once here, so later changes to the object do not show in the
            // dialog, and a getter that throws stops construction.
            var properties = _editObject.GetType().GetProperties();

            foreach (PropertyInfo prop in properties)
            {

                var displayNameAttribute = prop.GetCustomAttribute<DisplayNameAttribute>();

                var descriptionAttribute = prop.GetCustomAttribute<DescriptionAttribute>();

                var categoryAttribute = prop.GetCustomAttribute<CategoryAttribute>();

                var propertyVM = new PropertyViewModel
                {
                    PropertyInfo = prop,
                    PropertyType = prop.PropertyType,
                    DisplayName = displayNameAttribute != null ? displayNameAttribute.DisplayName : prop.Name,
                    Description = descriptionAttribute != null ? descriptionAttribute.Description : "",
                    Category = categoryAttribute != null ? categoryAttribute.Category : "Misc",
                    Value = prop.GetValue(_editObject),
                };

                // Edits are kept until Save writes them into the edited object, so Cancel
                // leaves it as it was.
                propertyVM.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(propertyVM.Value))
                    {
                        // prop and propertyVM are per-iteration foreach variables, so each handler
                        // records under its own property. Value writes made through ListString
                        // also arrive here.
                        _changes[prop] = propertyVM.Value;
                    }
                };

                Properties.Add(propertyVM);
            }

        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Values are written in dictionary order. If a setter throws, the earlier writes stay
            // applied and the dialog stays open, because DialogResult and Close are never reached.
            foreach (var change in _changes)
            {
                change.Key.SetValue(_editObject, change.Value);
            }
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }

}
