using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// An argument of a message on the wire: its type and its invariant text. Numbers, booleans, texts,
    /// dates and ids keep their type; any other value arrives as its text.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class ArgumentType
    {
        /// <summary>
        /// The type: Int32, Int64, Double, Single, Boolean, DateTime, Guid, String; null for a null value.
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// The value as invariant text.
        /// </summary>
        [XmlAttribute("value")]
        public string Value { get; set; }

        /// <summary>
        /// Creates the wire forms of arguments; null for null.
        /// </summary>
        public static ArgumentType[] FromArguments(System.Collections.Generic.IEnumerable<object> arguments)
        {
            return arguments == null ? null : arguments.Select(FromArgument).ToArray();
        }

        /// <summary>
        /// Creates the arguments of wire forms; an empty array for null.
        /// </summary>
        public static object[] ToArguments(ArgumentType[] arguments)
        {
            return arguments == null ? new object[0] : arguments.Select(a => a == null ? null : a.ToArgument()).ToArray();
        }

        /// <summary>
        /// Creates the wire form of an argument.
        /// </summary>
        public static ArgumentType FromArgument(object argument)
        {
            if (argument == null)
            {
                return new ArgumentType();
            }
            if (argument is int || argument is long || argument is double || argument is float || argument is bool || argument is Guid || argument is string)
            {
                return new ArgumentType { Type = argument.GetType().Name, Value = Convert.ToString(argument, CultureInfo.InvariantCulture) };
            }
            if (argument is DateTime)
            {
                return new ArgumentType { Type = "DateTime", Value = XmlConvert.ToString((DateTime)argument, XmlDateTimeSerializationMode.RoundtripKind) };
            }
            return new ArgumentType { Type = "String", Value = Convert.ToString(argument, CultureInfo.InvariantCulture) };
        }

        /// <summary>
        /// Creates the argument of this wire form.
        /// </summary>
        public object ToArgument()
        {
            switch (Type)
            {
                case null:
                    return null;
                case "Int32":
                    return int.Parse(Value, CultureInfo.InvariantCulture);
                case "Int64":
                    return long.Parse(Value, CultureInfo.InvariantCulture);
                case "Double":
                    return double.Parse(Value, CultureInfo.InvariantCulture);
                case "Single":
                    return float.Parse(Value, CultureInfo.InvariantCulture);
                case "Boolean":
                    return bool.Parse(Value);
                case "Guid":
                    return new Guid(Value);
                case "DateTime":
                    return XmlConvert.ToDateTime(Value, XmlDateTimeSerializationMode.RoundtripKind);
                default:
                    return Value;
            }
        }
    }
}
