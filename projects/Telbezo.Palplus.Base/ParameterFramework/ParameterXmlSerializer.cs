/*
 * Converts parameters to and from XML elements, one element name for each supported value type:
 * int, float, double, bool, string, Vector, Cuboid, MachineObjectReference and DateTime. WriteXml
 * picks the element from ParameterDescription.ValueType and writes the shared "name" attribute
 * through WriteBase. It then writes the value either as a "value" attribute, through WriteNumeric
 * for the numeric and DateTime types, or as a child element produced by the value type's own
 * ToXml. ReadXml expects the reader to sit on a parameter element, dispatches on reader.Name,
 * reads the same attributes or child element back and returns a new Parameter<T>. The namespace
 * matters only when writing; reading never looks at the namespace URI.
 */
using System;
using System.Xml;
using Telbezo.Palplus.Base.Mathematics;


namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// An serializer for the parameter class implementing the <see cref="IParameter"/> interface.
    /// </summary>
    public class ParameterXmlSerializer
    {
        /// <summary>
        /// Writes the specified parameter to the XML writer in the given namespace.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        /// <param name="parameter">The input parameter.</param>
        /// <param name="namespaceUri">The namespace uri.</param>
        public virtual void WriteXml(XmlWriter writer, IParameter parameter, string namespaceUri)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Type equality here is exact, so a ValueType derived from one of the listed types
            // falls through to the final branch and throws.
            if (parameter.ParameterDescription.ValueType == typeof (int))
            {
                writer.WriteStartElement("IntParameter", namespaceUri);
                WriteBase(writer, parameter);
                // WriteNumeric needs the typed Parameter<T> so that Value reaches XmlWriter
                // without first being boxed by IParameter.
                WriteNumeric(writer, parameter as Parameter<int>);
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof (float))
            {
                writer.WriteStartElement("FloatParameter", namespaceUri);
                WriteBase(writer, parameter);
                WriteNumeric(writer, parameter as Parameter<float>);
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof (double))
            {
                writer.WriteStartElement("DoubleParameter", namespaceUri);
                WriteBase(writer, parameter);
                WriteNumeric(writer, parameter as Parameter<double>);
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof (bool))
            {
                writer.WriteStartElement("BooleanParameter", namespaceUri);
                WriteBase(writer, parameter);
                writer.WriteStartAttribute("value");
                // Value must hold a boxed bool here, because unboxing null or another type throws
                // before anything is written.
                writer.WriteValue((bool) parameter.Value);
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof (string))
            {
                writer.WriteStartElement("StringParameter", namespaceUri);
                WriteBase(writer, parameter);
                writer.WriteStartAttribute("value");
                writer.WriteValue((string) parameter.Value);
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof (Vector))
            {
                // This direct cast throws InvalidCastException when the instance is not a
                // Parameter<Vector>, even though ValueType reported Vector.
                var point = (Parameter<Vector>) parameter;
                writer.WriteStartElement("PositionParameter", namespaceUri);
                WriteBase(writer, parameter);
                // The vector is written as a child element in the same namespace; ReadXml later
                // looks for a descendant named "Vector".
                Vector.ToXml(writer, point.Value, namespaceUri);
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof (Cuboid))
            {
                var point = (Parameter<Cuboid>) parameter;
                writer.WriteStartElement("CuboidParameter", namespaceUri);
                WriteBase(writer, parameter);
                Cuboid.ToXml(writer, point.Value, namespaceUri);
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof (MachineObjectReference))
            {
                writer.WriteStartElement("ReferenceParameter", namespaceUri);
                WriteBase(writer, parameter);
                // A null reference leaves an element that carries only the name attribute; ReadXml
                // turns that back into a parameter whose reference is null.
                if (parameter.Value != null)
                {
                    MachineObjectReference.ToXml((MachineObjectReference) parameter.Value, writer, namespaceUri);
                }
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof (DateTime))
            {
                writer.WriteStartElement("DateTimeParameter", namespaceUri);
                WriteBase(writer, parameter);
                WriteNumeric(writer, parameter as Parameter<DateTime>);
                writer.WriteEndElement();
            }
            else
            {
                throw new InvalidOperationException("Parameter type " + parameter.ParameterDescription.ValueType + " not supported.");
            }
        }

        /// <summary>
        /// Attributes can only be written while the start tag is still open, so this has to run
        /// straight after WriteStartElement and before any child content.
        /// </summary>
        private static void WriteBase(XmlWriter writer, IParameter parameter)
        {
            writer.WriteStartAttribute("name");
            writer.WriteValue(parameter.ParameterDescription.Name);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Passing the generic Value reaches XmlWriter.WriteValue(object), which formats by runtime
        /// type with XML schema rules rather than the current culture; for example, 2.5 is always
        /// written as "2.5".
        /// </summary>
        private static void WriteNumeric<T>(XmlWriter writer, Parameter<T> parameter) where T : IComparable<T>, IEquatable<T>
        {
            writer.WriteStartAttribute("value");
            writer.WriteValue(parameter.Value);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Reads the XML and produces an instance implementing <see cref="IParameter"/>.
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        /// <returns>The resulting parameter instance.</returns>
        public virtual IParameter ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Each attribute branch moves onto the attribute nodes, then returns with
            // MoveToElement so that Skip consumes the whole parameter element and leaves the
            // reader on the node after it.
            if (reader.Name == "IntParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                // When the reader is positioned on an attribute, ReadContentAsString returns that
                // attribute's value.
                string name = reader.ReadContentAsString();

                if (!reader.MoveToAttribute("value"))
                {
                    throw new XmlException("missing value attribute");
                }
                // The text is parsed with XML schema rules, which matches the culture-independent
                // output of WriteNumeric.
                int value = reader.ReadContentAsInt();
                reader.MoveToElement();
                reader.Skip();

                return new Parameter<int>(name, value);
            }
            else if (reader.Name == "FloatParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                if (!reader.MoveToAttribute("value"))
                {
                    throw new XmlException("missing value attribute");
                }
                // For example, value="2.5" reads back as 2.5f.
                float value = reader.ReadContentAsFloat();
                reader.MoveToElement();
                reader.Skip();

                return new Parameter<float>(name, value);
            }
            else if (reader.Name == "DoubleParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                if (!reader.MoveToAttribute("value"))
                {
                    throw new XmlException("missing value attribute");
                }
                double value = reader.ReadContentAsDouble();
                reader.MoveToElement();
                reader.Skip();

                return new Parameter<double>(name, value);
            }
            else if (reader.Name == "BooleanParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                if (!reader.MoveToAttribute("value"))
                {
                    throw new XmlException("missing value attribute");
                }
                bool value = reader.ReadContentAsBoolean();
                reader.MoveToElement();
                reader.Skip();

                return new Parameter<bool>(name, value);
            }
            else if (reader.Name == "StringParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                // Unlike the other branches, a missing value attribute is accepted here and
                // produces a parameter holding null.
                string value = null;
                if (reader.MoveToAttribute("value"))
                {
                    value = reader.ReadContentAsString();
                }
                
                reader.MoveToElement();
                reader.Skip();

                return new Parameter<string>(name, value);
            }
            else if (reader.Name == "PositionParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                // ReadToDescendant searches below the current element, so the reader must first
                // leave the name attribute; on success it sits on the Vector element that FromXml
                // reads.
                reader.MoveToElement();
                if (!reader.ReadToDescendant("Vector"))
                {
                    throw new XmlException("missing mandatory element Vector");
                }
                Vector point = Vector.FromXml(reader);
                // This expects the closing PositionParameter tag to be the current node once
                // FromXml returns; ReadEndElement throws XmlException on any other node.
                reader.ReadEndElement();

                return new Parameter<Vector>(name, point);
            }
            else if (reader.Name == "CuboidParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                reader.MoveToElement();
                // As with the Vector branch, the reader is on the Cuboid element when FromXml
                // starts.
                if (!reader.ReadToDescendant("Cuboid"))
                {
                    throw new XmlException("missing mandatory element Cuboid");
                }
                Cuboid point = Cuboid.FromXml(reader);
                reader.ReadEndElement();

                return new Parameter<Cuboid>(name, point);
            }
            else if (reader.Name == "ReferenceParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                reader.MoveToElement();
                MachineObjectReference machineObjectReference = null;
                // When no Reference child exists, the reference stays null, which mirrors what
                // WriteXml emits for a null value.
                if ( reader.ReadToDescendant("Reference"))
                {
                    machineObjectReference = MachineObjectReference.FromXml(reader);
                }
                // A single Read is used rather than ReadEndElement, so this branch also handles
                // the self-closing ReferenceParameter element, which has no end tag to consume.
                reader.Read();
            
                return new Parameter<MachineObjectReference>(name, machineObjectReference);
            }
            else if (reader.Name == "DateTimeParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                if (!reader.MoveToAttribute("value"))
                {
                    throw new XmlException("missing value attribute");
                }
                // ReadContentAsDateTime parses the XML schema dateTime text that XmlWriter
                // produced for a DateTime value.
                DateTime value = reader.ReadContentAsDateTime();
                reader.MoveToElement();
                reader.Skip();

                return new Parameter<DateTime>(name, value);
            }
            else
            {
                // reader.Name includes any prefix, so a prefixed element such as "p:IntParameter"
                // matches none of the branches above and ends up here.
                throw new XmlException("unsupported element: " + reader.Name);
            }
        }
    }
}
