namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Globalization;
    using System.Xml;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.SampleLibrary.Implementation;

    /// <summary>
    /// Writes and reads one script parameter (a method or sample-list parameter value) as a
    /// <c>ScriptParameter</c> element with the attributes name, type, unit (only when the value has
    /// one) and value.
    /// </summary>
    /// <remarks>
    /// The type is one of String, Int, Float, Double, Bool, MachineObjectPath and
    /// MachineObjectReference; numbers are written in the invariant culture, a machine object path
    /// as its text ("pal.Tray1") and a reference as its address. A <see cref="Quantity"/> value is
    /// written as Double with its value in its own unit and the unit symbol, as
    /// <see cref="ParameterConverters.ToScriptParameter"/> keeps quantities. A null value has no
    /// value attribute and reads back as null (a reference or path) or the type's default.
    /// </remarks>
    public static class ScriptParameterXmlSerializer
    {
        private const string ElementName = "ScriptParameter";

        public static void WriteXml(XmlWriter writer, IScriptParameter parameter)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            var value = parameter.Value;
            var unit = parameter.HasUnit ? parameter.Unit : null;
            if (value is Quantity)
            {
                var quantity = (Quantity)value;
                value = quantity.ValueUnit;
                unit = quantity.Unit.UnitSymbol;
            }

            writer.WriteStartElement(ElementName);
            writer.WriteAttributeString("name", parameter.Name);
            writer.WriteAttributeString("type", TypeName(parameter, value));
            if (!string.IsNullOrEmpty(unit))
            {
                writer.WriteAttributeString("unit", unit);
            }
            if (value != null)
            {
                writer.WriteAttributeString("value", ValueText(value));
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the parameter element the reader is on and moves the reader past it.
        /// </summary>
        public static IScriptParameter ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != ElementName)
            {
                throw new XmlException("Missing element '" + ElementName + "'. Current element: " + reader.Name);
            }

            var name = reader.GetAttribute("name");
            if (string.IsNullOrEmpty(name))
            {
                throw new XmlException("missing attribute 'name'");
            }
            var type = reader.GetAttribute("type");
            var unit = reader.GetAttribute("unit") ?? string.Empty;
            var text = reader.GetAttribute("value");
            reader.Skip();

            switch (type)
            {
                case "String":
                    return new ScriptParameter<string>(name, text, unit);
                case "Int":
                    return new ScriptParameter<int>(name, text == null ? 0 : XmlConvert.ToInt32(text), unit);
                case "Float":
                    return new ScriptParameter<float>(name, text == null ? 0f : XmlConvert.ToSingle(text), unit);
                case "Double":
                    return new ScriptParameter<double>(name, text == null ? 0d : XmlConvert.ToDouble(text), unit);
                case "Bool":
                    return new ScriptParameter<bool>(name, text != null && XmlConvert.ToBoolean(text), unit);
                case "MachineObjectPath":
                    return new ScriptParameter<MachineObjectPath>(name, string.IsNullOrEmpty(text) ? null : MachineObjectPath.FromPath(text), unit);
                case "MachineObjectReference":
                    return new ScriptParameter<MachineObjectReference>(name, string.IsNullOrEmpty(text) ? null : MachineObjectReference.FromAddress(new Uri(text, UriKind.RelativeOrAbsolute)), unit);
                default:
                    throw new XmlException("Unsupported type '" + type + "' of script parameter '" + name + "'.");
            }
        }

        private static string TypeName(IScriptParameter parameter, object value)
        {
            var type = value != null ? value.GetType() : ValueTypeOf(parameter);
            if (type == typeof(string))
            {
                return "String";
            }
            if (type == typeof(int))
            {
                return "Int";
            }
            if (type == typeof(float))
            {
                return "Float";
            }
            if (type == typeof(double))
            {
                return "Double";
            }
            if (type == typeof(bool))
            {
                return "Bool";
            }
            if (type == typeof(MachineObjectPath))
            {
                return "MachineObjectPath";
            }
            if (type == typeof(MachineObjectReference))
            {
                return "MachineObjectReference";
            }

            throw new NotSupportedException("Script parameter '" + parameter.Name + "' has a value of an unsupported type: " + type);
        }

        /// <summary>
        /// The T of a <see cref="ScriptParameter{T}"/> (for a parameter without a value).
        /// </summary>
        private static Type ValueTypeOf(IScriptParameter parameter)
        {
            var type = parameter.GetType();
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ScriptParameter<>)
                ? type.GetGenericArguments()[0]
                : typeof(string);
        }

        private static string ValueText(object value)
        {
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
            var reference = value as MachineObjectReference;
            if (reference != null)
            {
                return reference.Address.ToString();
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
