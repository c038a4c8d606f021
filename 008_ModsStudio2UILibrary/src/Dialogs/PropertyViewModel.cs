/*
 * Holds one editable property row: its metadata, its current Value, and ListString, a
 * newline-separated text view of a collection value. Writing ListString splits the text, converts
 * each line with ConvertToType, drops lines that fail, and stores a fresh List<T> through Value.
 * Every Value write raises notifications for both Value and ListString. EditDialog learns of edits
 * this way, and list editors refresh the same way.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ModsStudio2UILibrary.Dialogs
{

    public class PropertyViewModel : INotifyPropertyChanged
    {
        public string Category { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public Type? PropertyType { get; set; }
        public PropertyInfo? PropertyInfo { get; set; }

        private object? _value;
        public object? Value
        {
            get => _value;
            set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(ListString));
            }
        }

        public string ListString
        {
            get
            {
                // Strings are enumerable, so they are excluded here to avoid showing one character
                // per line. A null value also gives an empty string.
                if (!(_value is IEnumerable enumerable) || _value is string)
                {
                    return string.Empty;
                }

                return string.Join(Environment.NewLine, enumerable.Cast<object>());
            }

            set
            {
                if (!(_value is IEnumerable))
                {
                    return;
                }

                var type = _value.GetType();
                // Non-generic collections, arrays included, are treated as holding strings. For a
                // generic type, the first type argument is used; for example, List<int> gives int.
                var elementType = type.IsGenericType 
                    ? type.GetGenericArguments()[0] 
                    : typeof(string);

                // Example for List<int>: the lines "12" and "abc" convert to 12 and the string
                // "abc", and only 12 survives the instance check below.
                var items = value.Split(new[] { Environment.NewLine }, StringSplitOptions.None)
                                 .Select(item => ConvertToType(item, elementType))
                                 .ToList();

                // A new List<T> is always built, so the old collection instance is replaced rather
                // than modified.
                var list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(elementType))!;
                foreach (var item in items)
                {
                    // Items that could not be converted to the element type are left out.
                    if (elementType.IsInstanceOfType(item))
                    {
                        list.Add(item);
                    }
                }
                Value = list;
            }
        }

        /// <summary>
        /// int, double and bool are parsed directly; other types use their type converter, and text
        /// that fails to parse stays a string.
        /// </summary>
        private object? ConvertToType(string input, Type targetType)
        {
            // When TryParse fails for int, double or bool, the type converter below tries again.
            // Its exception is swallowed and the raw text is returned.
            if (targetType == typeof(int) && int.TryParse(input, out var intValue))
            {
                return intValue;
            }
            if (targetType == typeof(double) && double.TryParse(input, out var doubleValue))
            {
                return doubleValue;
            }
            if (targetType == typeof(bool) && bool.TryParse(input, out var boolValue))
            {
                return boolValue;
            }
            var converter = TypeDescriptor.GetConverter(targetType);
            if (targetType != typeof(string) && converter.CanConvertFrom(typeof(string)))
            {
                try
                {
                    return converter.ConvertFromString(input);
                }
                catch (Exception)
                {
                }
            }
            return input; // Default to string
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }

}
