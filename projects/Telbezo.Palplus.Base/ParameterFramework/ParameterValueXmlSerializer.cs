using System;
using System.Globalization;
using System.Xml;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Writes a single value (e.g. an argument of a message) in the vocabulary of
    /// <see cref="ParameterXmlSerializer"/>, without a parameter name: IntValue, FloatValue,
    /// DoubleValue, BooleanValue, DateTimeValue and StringValue carry a <c>value</c> attribute,
    /// PositionValue, CuboidValue and ReferenceValue the element of the value. Values of any other
    /// type are written as StringValue with their invariant text.
    /// </summary>
    public static class ParameterValueXmlSerializer
    {
        /// <summary>
        /// Writes the value as an element in the namespace in scope of the writer.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        /// <param name="valueType">The type of the value (the value may be <c>null</c>).</param>
        /// <param name="value">The value.</param>
        public static void WriteXml(XmlWriter writer, Type valueType, object value)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (valueType == null)
            {
                throw new ArgumentNullException("valueType");
            }

            // Null keeps the nested elements in the default namespace in scope.
            string namespaceUri = null;

            if (valueType == typeof(int))
            {
                WriteAttributeValue(writer, "IntValue", value);
            }
            else if (valueType == typeof(float))
            {
                WriteAttributeValue(writer, "FloatValue", value);
            }
            else if (valueType == typeof(double))
            {
                WriteAttributeValue(writer, "DoubleValue", value);
            }
            else if (valueType == typeof(bool))
            {
                WriteAttributeValue(writer, "BooleanValue", value);
            }
            else if (valueType == typeof(DateTime))
            {
                WriteAttributeValue(writer, "DateTimeValue", value);
            }
            else if (valueType == typeof(Vector) && value != null)
            {
                writer.WriteStartElement("PositionValue");
                Vector.ToXml(writer, (Vector)value, namespaceUri);
                writer.WriteEndElement();
            }
            else if (valueType == typeof(Cuboid) && value != null)
            {
                writer.WriteStartElement("CuboidValue");
                Cuboid.ToXml(writer, (Cuboid)value, namespaceUri);
                writer.WriteEndElement();
            }
            else if (valueType == typeof(MachineObjectReference))
            {
                writer.WriteStartElement("ReferenceValue");
                if (value != null)
                {
                    MachineObjectReference.ToXml((MachineObjectReference)value, writer, namespaceUri);
                }
                writer.WriteEndElement();
            }
            else
            {
                WriteAttributeValue(writer, "StringValue", value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Writes an element with the value as XSD text in the value attribute; a null value is
        /// written without the attribute.
        /// </summary>
        private static void WriteAttributeValue(XmlWriter writer, string elementName, object value)
        {
            writer.WriteStartElement(elementName);
            if (value != null)
            {
                writer.WriteStartAttribute("value");
                writer.WriteValue(value);
                writer.WriteEndAttribute();
            }
            writer.WriteEndElement();
        }
    }
}
