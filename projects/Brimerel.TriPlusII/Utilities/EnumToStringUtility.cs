using System;
using System.Reflection;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Converts enum values to the texts shown to the user and back. The text of a value is the
    /// resource "&lt;enum type&gt;_&lt;member&gt;" of its first declared member; a value without
    /// such a resource is shown by that member's name, underscores as spaces.
    /// </summary>
    public class EnumToStringUtility
    {
        /// <summary>
        /// The display text of an enum value.
        /// </summary>
        public static string EnumToString(Enum value)
        {
            Type type = value.GetType();
            string name = value.ToString();

            // Members that share a value (aliases) all show the text of the first declared one.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (Equals(field.GetValue(null), value))
                {
                    name = field.Name;
                    break;
                }
            }

            string text = ResourceUtility.GetString(type.Name + "_" + name);
            return string.IsNullOrEmpty(text) ? name.Replace('_', ' ') : text;
        }

        /// <summary>
        /// The enum value whose display text (or member name) is the given text.
        /// </summary>
        public static T StringToEnum<T>(string text)
        {
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                if (EnumToString(value) == text)
                {
                    return (T)(object)value;
                }
            }

            return (T)Enum.Parse(typeof(T), text, true);
        }
    }
}
