/*
 * Converts parameter descriptions to and from XML elements whose local name carries the value
 * type, such as IntParameterDescription. ReadXml loads the whole element and picks a parser for
 * the value type from the name. It hands that parser to Read<T>, which fills a
 * ScriptParameterFactory<T> from the attributes, the unit and any options, then creates the
 * description. WriteXml goes the other way, using KindOf for the element name and ToText for
 * values, so a written description reads back with the same type, bounds, default, unit and
 * options.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// Reads and writes the parameter descriptions of scripts, methods and jobs. A description is an element
    /// named after its type (IntParameterDescription, FloatParameterDescription, DoubleParameterDescription,
    /// BooleanParameterDescription, StringParameterDescription, MachineObjectParameterDescription) with the
    /// attributes name, displayName, attributes (the <see cref="ParameterAttributes"/> value; or mandatory),
    /// defaultValue, minValue, maxValue, incrementValue (values in SI units), unitFamily and baseType, an
    /// optional Unit element (symbol, precision) and an optional element that holds Option elements
    /// (attribute name; attribute value, or a Reference element with the attribute descriptionName, which is
    /// "Capability:" and a capability name, or a description name).
    /// </summary>
    public static class ParameterDescriptionXmlSerializer
    {
        /// <summary>
        /// Stripped from element names on read and appended on write; "DoubleParameterDescription"
        /// and plain "Double" both select the double parser.
        /// </summary>
        private const string Suffix = "ParameterDescription";
        /// <summary>
        /// A descriptionName starting with this prefix is read as a capability reference to the
        /// name after it; any other descriptionName is read as a description reference.
        /// </summary>
        private const string CapabilityPrefix = "Capability:";

        /// <summary>
        /// Reads the description element the reader is on; the reader is then after the element.
        /// </summary>
        public static IParameterDescription ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            reader.MoveToContent();
            // XNode.ReadFrom consumes the whole element including its children, which leaves the
            // reader on the node after it.
            var element = (XElement)XNode.ReadFrom(reader);
            var kind = element.Name.LocalName;
            if (kind.EndsWith(Suffix, StringComparison.Ordinal))
            {
                kind = kind.Substring(0, kind.Length - Suffix.Length);
            }

            switch (kind)
            {
                // Each group accepts several spellings of one type; WriteXml emits only Int,
                // Float, Double, Boolean, String and MachineObject.
                case "Int":
                case "Integer":
                    return Read(element, text => XmlConvert.ToInt32(text));
                case "Float":
                    return Read(element, text => XmlConvert.ToSingle(text));
                case "Double":
                    return Read(element, text => XmlConvert.ToDouble(text));
                case "Bool":
                case "Boolean":
                    return Read(element, text => XmlConvert.ToBoolean(text));
                case "String":
                    return Read(element, text => text);
                case "MachineObject":
                case "MachineObjectReference":
                case "Reference":
                    // Reference values are stored as address URIs, so the text is parsed into a
                    // MachineObjectReference; an empty text gives null.
                    return Read(element, ReadReferenceText);
                default:
                    throw new XmlException("Unknown parameter description: " + element.Name.LocalName);
            }
        }

        /// <summary>
        /// Writes the description as an element in the namespace of the writer's current element.
        /// </summary>
        public static void WriteXml(XmlWriter writer, IParameterDescription description)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            writer.WriteStartElement(KindOf(description.ValueType) + Suffix, XmlSerialization.PalPlusApiSchemaUri);
            writer.WriteAttributeString("name", description.Name);
            writer.WriteAttributeString("displayName", description.DisplayName ?? description.Name);
            // The enum is written as its integer value in invariant culture and read back by
            // long.Parse and Enum.ToObject, so the numbers, not the flag names, must stay stable.
            writer.WriteAttributeString("attributes", Convert.ToInt64(description.Attributes).ToString(CultureInfo.InvariantCulture));
            // A null default is left out, so on reading no DefaultValue is set on the factory.
            if (description.HasDefault && description.DefaultValue != null)
            {
                writer.WriteAttributeString("defaultValue", ToText(description.DefaultValue));
            }

            // Minimum and maximum are written together or not at all.
            if (description.HasBounds)
            {
                writer.WriteAttributeString("minValue", ToText(description.MinValue));
                writer.WriteAttributeString("maxValue", ToText(description.MaxValue));
            }

            // References get no increment; Read<T> likewise ignores incrementValue for reference,
            // string and boolean types.
            if (description.IncrementValue != null && !(description.IncrementValue is MachineObjectReference))
            {
                writer.WriteAttributeString("incrementValue", ToText(description.IncrementValue));
            }

            // Unit family and base type exist only on script parameter descriptions; other
            // descriptions are written without them.
            var scriptDescription = description as IScriptParameterDescription;
            if (scriptDescription != null)
            {
                if (!string.IsNullOrEmpty(scriptDescription.UnitFamily))
                {
                    writer.WriteAttributeString("unitFamily", scriptDescription.UnitFamily);
                }

                if (!string.IsNullOrEmpty(scriptDescription.BaseType))
                {
                    writer.WriteAttributeString("baseType", scriptDescription.BaseType);
                }
            }

            if (description.HasUnit)
            {
                writer.WriteStartElement("Unit", XmlSerialization.PalPlusApiSchemaUri);
                writer.WriteAttributeString("symbol", description.Unit.UnitSymbol);
                // Precision is written so that UnitPool.GetUnit(symbol, precision) can restore it
                // on reading.
                writer.WriteAttributeString("precision", description.Unit.Precision.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }

            if (description.EnumValues != null && description.EnumValues.Count > 0)
            {
                writer.WriteStartElement("Options", XmlSerialization.PalPlusApiSchemaUri);
                for (int i = 0; i < description.EnumValues.Count; i++)
                {
                    writer.WriteStartElement("Option", XmlSerialization.PalPlusApiSchemaUri);
                    writer.WriteAttributeString("name", description.EnumValues.GetEnumOptionName(i));
                    var value = description.EnumValues.GetEnumValue(i);
                    var reference = value as MachineObjectReference;
                    if (reference != null)
                    {
                        writer.WriteStartElement("Reference", XmlSerialization.PalPlusApiSchemaUri);
                        // A capability reference is written as the prefix plus its capability
                        // name, any other reference as its description name; ReadOption tells the
                        // two apart by that prefix.
                        writer.WriteAttributeString("descriptionName", reference.IsCapabilityReference ? CapabilityPrefix + reference.CapabilityName : reference.DescriptionName);
                        writer.WriteEndElement();
                    }
                    else if (value != null)
                    {
                        // Only a non-null value gets a value attribute; a null option is written
                        // with its name alone, and ReadOption returns default(T) for it when that
                        // name is "none".
                        writer.WriteAttributeString("value", ToText(value));
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private static IParameterDescription Read<T>(XElement element, Func<string, T> parse)
            where T : IComparable<T>, IEquatable<T>
        {
            var name = (string)element.Attribute("name");
            if (string.IsNullOrEmpty(name))
            {
                throw new XmlException("missing attribute 'name' of " + element.Name.LocalName);
            }

            var factory = new ScriptParameterFactory<T>
            {
                Name = name,
                DisplayName = (string)element.Attribute("displayName") ?? name,
                BaseType = (string)element.Attribute("baseType"),
                UnitFamily = (string)element.Attribute("unitFamily") ?? string.Empty
            };

            var attributes = (string)element.Attribute("attributes");
            var mandatory = (string)element.Attribute("mandatory");
            if (!string.IsNullOrEmpty(attributes))
            {
                // The numeric attributes value takes precedence; the boolean mandatory attribute
                // is consulted only when it is missing or empty.
                factory.Attributes = (ParameterAttributes)Enum.ToObject(typeof(ParameterAttributes), long.Parse(attributes, CultureInfo.InvariantCulture));
            }
            else
            {
                // Without either attribute, or with mandatory "false", the description is
                // Editable; mandatory "true" or "1" makes it Mandatory.
                factory.Attributes = !string.IsNullOrEmpty(mandatory) && XmlConvert.ToBoolean(mandatory) ? ParameterAttributes.Mandatory : ParameterAttributes.Editable;
            }

            var unit = element.Elements().FirstOrDefault(child => child.Name.LocalName == "Unit");
            // The symbol comes from the Unit element if there is one, otherwise from a displayUnit
            // attribute, which carries no precision.
            var symbol = unit != null ? (string)unit.Attribute("symbol") : (string)element.Attribute("displayUnit");
            if (!string.IsNullOrEmpty(symbol))
            {
                var precision = unit != null ? (string)unit.Attribute("precision") : null;
                // Without a precision the unit is looked up by symbol alone.
                factory.Unit = string.IsNullOrEmpty(precision) ? UnitPool.GetUnit(symbol) : UnitPool.GetUnit(symbol, XmlConvert.ToInt16(precision));
            }

            var defaultValue = (string)element.Attribute("defaultValue");
            // Only a missing attribute skips the default; an empty one is still passed to parse,
            // which for strings gives an empty default.
            if (defaultValue != null)
            {
                factory.DefaultValue = parse(defaultValue);
            }

            var minValue = (string)element.Attribute("minValue");
            if (minValue != null)
            {
                factory.MinValue = parse(minValue);
            }

            var maxValue = (string)element.Attribute("maxValue");
            if (maxValue != null)
            {
                factory.MaxValue = parse(maxValue);
            }

            var incrementValue = (string)element.Attribute("incrementValue");
            // An incrementValue on a reference, string or boolean description is ignored; only
            // int, float and double descriptions take one.
            if (incrementValue != null && typeof(T) != typeof(MachineObjectReference) && typeof(T) != typeof(string) && typeof(T) != typeof(bool))
            {
                factory.IncrementValue = parse(incrementValue);
            }

            // Descendants finds Option elements at any depth, so they are read whether they sit in
            // an Options element or elsewhere inside the description.
            var options = element.Descendants().Where(child => child.Name.LocalName == "Option").ToArray();
            if (options.Length > 0)
            {
                var enumeration = new Enumeration<T>();
                foreach (var option in options)
                {
                    // Options are added in document order, each with its parsed value and its name
                    // attribute.
                    enumeration.AddOption(ReadOption(option, parse), (string)option.Attribute("name"));
                }

                factory.Enumeration = enumeration;
            }

            return factory.Create(name);
        }

        private static T ReadOption<T>(XElement option, Func<string, T> parse)
        {
            // A Reference child takes precedence over any value attribute of the option.
            var reference = option.Elements().FirstOrDefault(child => child.Name.LocalName == "Reference");
            if (reference != null)
            {
                var descriptionName = (string)reference.Attribute("descriptionName");
                if (string.IsNullOrEmpty(descriptionName))
                {
                    // A Reference without descriptionName is parsed from its text content, as a
                    // plain option value would be.
                    return parse(reference.Value);
                }

                object value = descriptionName.StartsWith(CapabilityPrefix, StringComparison.Ordinal)
                    ? MachineObjectReference.FromCapability(descriptionName.Substring(CapabilityPrefix.Length))
                    : MachineObjectReference.FromDescription(descriptionName);
                // The cast succeeds when T is MachineObjectReference, the type the reference kinds
                // of ReadXml parse to.
                return (T)value;
            }

            var valueText = (string)option.Attribute("value");
            // An option named "none" without a value attribute stands for default(T); this is how
            // WriteXml writes a null option value when that option is named "none".
            if (valueText == null && (string)option.Attribute("name") == "none")
            {
                return default(T);
            }

            // Without a value attribute, the element's text is parsed instead.
            return parse(valueText ?? option.Value);
        }

        private static MachineObjectReference ReadReferenceText(string text)
        {
            // UriKind.RelativeOrAbsolute accepts relative addresses as well as absolute ones
            // instead of throwing for them.
            return string.IsNullOrEmpty(text) ? null : MachineObjectReference.FromAddress(new Uri(text, UriKind.RelativeOrAbsolute));
        }

        private static string KindOf(Type valueType)
        {
            if (valueType == typeof(int))
            {
                return "Int";
            }

            if (valueType == typeof(float))
            {
                return "Float";
            }

            if (valueType == typeof(double))
            {
                return "Double";
            }

            if (valueType == typeof(bool))
            {
                return "Boolean";
            }

            if (valueType == typeof(string))
            {
                return "String";
            }

            if (valueType == typeof(MachineObjectReference))
            {
                return "MachineObject";
            }

            // Descriptions of any other value type cannot be written and throw here.
            throw new InvalidOperationException("Parameter type " + valueType + " not supported.");
        }

        private static string ToText(object value)
        {
            var reference = value as MachineObjectReference;
            if (reference != null)
            {
                return reference.Address.ToString();
            }

            if (value is double)
            {
                return XmlConvert.ToString((double)value);
            }

            if (value is float)
            {
                return XmlConvert.ToString((float)value);
            }

            if (value is bool)
            {
                return XmlConvert.ToString((bool)value);
            }

            // Remaining values, such as int and string, are formatted with the invariant culture,
            // which XmlConvert.ToInt32 can read back.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
