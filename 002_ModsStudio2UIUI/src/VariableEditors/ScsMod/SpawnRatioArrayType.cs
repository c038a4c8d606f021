/*
 * Wraps a ScsSpawnRatioArrayVariable so a property grid shows each FloatVariable in its Value
 * array as a separate decimal property, named by its Text and grouped by its Group. The nested
 * converter adds one descriptor per FloatVariable after the ordinary properties. Those descriptors
 * read and write the captured FloatVariable directly. The dynamic member overrides look up the
 * same values by name and pass them as strings.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod;

[TypeConverter(typeof(SpawnRatioArrayConverter))]
public class SpawnRatioArrayType : DynamicObject {
    /// <summary>
    /// Must be assigned before Properties is read, because Properties dereferences it directly.
    /// </summary>
    public ScsSpawnRatioArrayVariable SpawnRatioArray;

    /// <summary>
    /// Hidden so the raw array does not appear as a grid row beside the per-item descriptors.
    /// </summary>
    [Browsable(false)]
    public FloatVariable[] Properties => SpawnRatioArray.Value;

    /// <summary>
    /// Looks the member up by Text, lets the first match win and returns the value as a string.
    /// </summary>
    public override bool TryGetMember(GetMemberBinder binder, out object? result) {
        foreach (var p in Properties)
            if (p.Text == binder.Name) {
                result = p.Value.ToString();
                return true;
            }

        // On no match, returning false makes the dynamic member access fail.
        result = 0f;
        return false;
    }

    public override bool TrySetMember(SetMemberBinder binder, object? value) {
        // When activation is not valid, every dynamic set fails before any value changes.
        if (!AppState.Instance.ActivationValid) {
            return false;
        }
        foreach (var p in Properties)
            if (p.Text == binder.Name) {
                // The value must be a string that float.Parse accepts under the current culture.
                p.Value = float.Parse((string)value);
                return true;
            }

        return false;
    }

    private class SpawnRatioArrayConverter : ExpandableObjectConverter {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext? context,
            object? value, Attribute[]? attributes) {
            var defaultProps = base.GetProperties(context, value, attributes);
            FloatVariable[]? properties = (value as SpawnRatioArrayType)?.Properties;
            // The array holds the default properties plus one slot per FloatVariable; for example
            // 2 defaults and 3 values give 5 slots.
            var descriptors = new PropertyDescriptor[defaultProps.Count + (properties == null ? 0 : properties.Length)];
            defaultProps.CopyTo(descriptors, 0);

            if (properties != null) {
                var index = defaultProps.Count;
                foreach (var prop in properties)
                    descriptors[index++] = new SpawnRatioArrayPropertyDescriptor(prop);
            }

            return new PropertyDescriptorCollection(descriptors);
        }
    }

    /// <summary>
    /// The component argument is ignored, and every call acts on the captured FloatVariable.
    /// </summary>
    private class SpawnRatioArrayPropertyDescriptor(FloatVariable prop) : PropertyDescriptor(prop.Text, null) {
        public override string Category => prop.Group;
        public override Type ComponentType => typeof(SpawnRatioArrayType);
        public override string Description => prop.Text + " spawn ratio";
        public override bool IsReadOnly => false;
        public override string Name => prop.Text;
        /// <summary>
        /// Reporting the type as decimal lets the grid use a decimal editor, while the stored value
        /// stays a float.
        /// </summary>
        public override Type PropertyType => typeof(decimal);
        public override bool CanResetValue(object component) => false;
        public override object GetValue(object component) => prop.Value;
        public override void ResetValue(object component) => prop.Value = 0f;
        public override void SetValue(object? component, object? value) => prop.Value = Convert.ToSingle(value);
        public override bool ShouldSerializeValue(object? component) => true;
    }
}
