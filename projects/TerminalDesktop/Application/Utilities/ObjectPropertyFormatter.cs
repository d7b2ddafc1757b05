namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;
    using System.Reflection;

    /// <summary>
    /// An implementation of <see cref="IFormattable"/> that uses an object to format any expression.
    /// </summary>
    public class ObjectPropertyFormatter : IKeyValueFormattable, IFormattable
    {
        private readonly object anyObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyFormatter"/> class.
        /// </summary>
        /// <param name="anyObject">
        /// Source object for fields.
        /// </param>
        public ObjectPropertyFormatter(object anyObject)
        {
            if (anyObject == null)
            {
                throw new ArgumentNullException("anyObject");
            }

            this.anyObject = anyObject;
        }

        /// <summary>
        /// Gets the value to given key.
        /// </summary>
        /// <param name="key">
        /// The key to the value.
        /// </param>
        /// <param name="fieldFormat">
        /// The format string for the value.
        /// </param>
        /// <param name="formatProvider">
        /// The format provider for value formatting.
        /// </param>
        /// <returns>
        /// The value as string.
        /// </returns>
        /// <remarks>
        /// The value return can be processed by  <see cref="KeyValueFormatter"/> again.
        /// </remarks>
        string IKeyValueFormattable.FormatValue(string key, string fieldFormat, IFormatProvider formatProvider)
        {
            Type type = this.anyObject.GetType();
            // Only public instance properties and then public fields are found by name, with
            // case-sensitive lookup.
            PropertyInfo propertyInfo = type.GetProperty(key);

            Type keyType = null;
            object keyValue = null;

            if (propertyInfo != null)
            {
                keyType = propertyInfo.PropertyType;
                keyValue = propertyInfo.GetValue(this.anyObject, null);
            }
            else
            {
                FieldInfo fieldInfo = type.GetField(key);
                if (fieldInfo != null)
                {
                    keyType = fieldInfo.FieldType;
                    keyValue = fieldInfo.GetValue(this.anyObject);
                }
            }

            string result = null;

            if (keyType != null)
            {
                // An empty format calls the parameterless ToString, otherwise ToString(format,
                // provider); types without that overload throw.
                if (keyValue == null)
                {
                    // A null member value gives an empty text, as there is no instance to call
                    // on.
                    result = string.Empty;
                }
                else if (string.Empty.Equals(fieldFormat))
                {
                    result = keyType.InvokeMember("ToString", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, keyValue, null) as string;
                }
                else
                {
                    result = keyType.InvokeMember("ToString", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, keyValue, new object[] { fieldFormat, formatProvider }) as string;
                }
            }

            // Null means the key was not found, which keeps the placeholder in the formatted text.
            return result;
        }

        /// <summary>
        /// Formats any object to key-value-pairs.
        /// </summary>
        /// <param name="format">
        /// The given formating pattern.
        /// </param>
        /// <param name="anyObject">
        /// The source object.
        /// </param>
        /// <param name="formatProvider">
        /// The format provider.
        /// </param>
        /// <returns>
        /// The formatting result.
        /// </returns>
        public static string FormatObject(string format, object anyObject, IFormatProvider formatProvider)
        {
            return KeyValueFormatter.Format(format, new ObjectPropertyFormatter(anyObject), formatProvider);
        }

        /// <summary>
        /// Converts the value of the current instance to its equivalent string representation using the given format string and culture-specific format information.
        /// </summary>
        /// <param name="format">
        /// The given formating pattern.
        /// </param>
        /// <param name="formatProvider">
        /// The format provider.
        /// </param>
        /// <returns>
        /// The formatting result.
        /// </returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // Formats against the wrapped object's members.
            return FormatObject(format, this.anyObject, formatProvider);
        }
    }
}
