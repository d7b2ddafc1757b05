using System;
using System.Windows.Forms.Design;
using System.Reflection;


namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Fills the public fields of an object that carry SourceMapAtribute from the static
    /// SourceObject.
    /// </summary>
    public class TransformUtility
    {
        /// <summary>
        /// Shared by all callers because it is static. It must be set before TransformedObject
        /// runs; while it is null, mapped fields receive null.
        /// </summary>
        public static object SourceObject
        {
            get;
            set;
        }

        /// <summary>
        /// Transforms the object.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public static object TransformedObject(object obj)
        {
            Type type = obj.GetType();
            // Only public instance fields are visited; properties and non-public fields are
            // skipped.
            FieldInfo[] publicFields = type.GetFields();

            foreach (FieldInfo field in publicFields)
            {
                FillObject(field, obj);
            }

            return obj;
        }

        /// <summary>
        /// Fills the object.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="obj">The obj.</param>
        private static void FillObject(FieldInfo field, object obj)
        {
            SourceMapAtribute sourceMapAttribute = (SourceMapAtribute)Attribute.GetCustomAttribute(field, typeof(SourceMapAtribute));

            if (sourceMapAttribute != null)
            {
                // An empty name or the name "Custom" skips the lookup, so the field keeps its
                // current value.
                if (!((String.IsNullOrEmpty(sourceMapAttribute.PropertyName) || sourceMapAttribute.PropertyName == "Custom")))
                {
                    object value = GetSourceValue(sourceMapAttribute.PropertyName, field.FieldType);
                    // A field type other than string or int gets null here, which throws for other
                    // value types and clears reference fields.
                    field.SetValue(obj, value);

                }

                Type destType = field.FieldType;

                // A field that is still null after mapping is filled with a new default instance
                // (an empty string for string), so other types need a public parameterless constructor.
                object fieldValue = field.GetValue(obj);
                if (fieldValue == null)
                {
                    fieldValue = destType == typeof(string) ? (object)String.Empty : Activator.CreateInstance(destType);
                    field.SetValue(obj, fieldValue);
                }

            }
        }


        /// <summary>
        /// Gets the source value.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private static object GetSourceValue(string propertyName, System.Type type)
        {
            if (SourceObject == null)
                return null;
            // Only a MessageData source is read; any other type makes every mapped value null.
            Services.MessageData message = SourceObject as Services.MessageData;

            object result = null;
            object outValue = null;

            if (message != null && message.Parameters != null)
            {
                result = message.GetParameter(propertyName);
                if (result != null)
                {

                    if (type == typeof(string))
                    {
                        outValue = result;
                    }
                    else
                    {
                        if (type == typeof(int))
                        {
                            Int32 intValue = 0;
                            if (result.ToString() != "")
                            {
                                // Text that cannot be parsed, such as "12a", leaves intValue at 0, so
                                // bad input maps to 0 and not to null.
                                Int32.TryParse(result.ToString(), out intValue);
                            }
                            outValue = intValue;
                        }
                    }
                }
            }

            return outValue;
        }
    }
}
