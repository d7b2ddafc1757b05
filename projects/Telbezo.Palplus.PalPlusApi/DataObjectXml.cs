/*
 * Reads and writes the XML forms of parameters, parameter descriptions, references and vectors,
 * always in one namespace. Writers go through an XmlWriter. Readers take XElement trees loaded by
 * ReadElement and, where a type parses itself from an XmlReader, hand it a reader made by
 * CreateReader from a copy without namespace declarations. Parameter descriptions round-trip
 * through the typeNames table: WriteParameterDescription stores the type name as an attribute, and
 * ReadParameterDescription switches on that name to choose the value parser for the generic
 * reader, which rebuilds the description through a ParameterFactory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// XML reading and writing shared by the data objects. Parameters use the element vocabulary of
	/// <see cref="ParameterXmlSerializer"/>; parameter descriptions are written as ParameterDescription elements.
	/// Everything is written in the namespace <see cref="XmlSerialization.PalPlusApiNamespaceURI"/>.
	/// </summary>
	internal static class DataObjectXml
	{
		internal const string Namespace = XmlSerialization.PalPlusApiNamespaceURI;

		private static readonly XNamespace ns = Namespace;

		private static readonly ParameterXmlSerializer parameterSerializer = new ParameterXmlSerializer();

		/// <summary>
		/// Element names of the parameter description types; the reverse of the value type.
		/// </summary>
		private static readonly Dictionary<Type, string> typeNames = new Dictionary<Type, string>
		{
			{ typeof(int), "Int" },
			{ typeof(float), "Float" },
			{ typeof(double), "Double" },
			{ typeof(bool), "Boolean" },
			{ typeof(string), "String" },
			{ typeof(Vector), "Position" },
			{ typeof(Cuboid), "Cuboid" },
			{ typeof(MachineObjectReference), "Reference" },
			{ typeof(DateTime), "DateTime" },
		};

		/// <summary>
		/// Element lookups on read trees go through this, since Element or Elements with a bare
		/// local name would not match the namespaced elements.
		/// </summary>
		internal static XName Name(string localName)
		{
			return ns + localName;
		}

		/// <summary>
		/// Reads the element the reader stands on (and leaves the reader behind it). Whitespace between elements is
		/// dropped, so the element can be read the same way whether or not it was indented.
		/// </summary>
		internal static XElement ReadElement(XmlReader reader)
		{
			reader.MoveToContent();
			var element = (XElement)XNode.ReadFrom(reader);
			// Only text nodes made entirely of whitespace are removed; ToList takes them out of
			// the query before any is removed, so the tree is not changed while it is being
			// walked.
			element.DescendantNodes().OfType<XText>().Where(t => string.IsNullOrWhiteSpace(t.Value)).ToList().ForEach(t => t.Remove());
			return element;
		}

		/// <summary>
		/// Creates a reader standing on a copy of the element without namespace declarations, so the reader gives
		/// unprefixed names (<see cref="ParameterXmlSerializer"/> compares qualified names).
		/// </summary>
		internal static XmlReader CreateReader(XElement element)
		{
			var copy = new XElement(element);
			// The copy is changed and the caller's element stays as it was; the declarations are
			// collected with ToList before removal for the same reason as in ReadElement.
			copy.DescendantsAndSelf().Attributes().Where(a => a.IsNamespaceDeclaration).ToList().ForEach(a => a.Remove());
			var reader = copy.CreateReader();
			// Leaves the reader on the root element, so FromXml or ReadXml starts on the element
			// itself.
			reader.MoveToContent();
			return reader;
		}

		internal static void WriteElement(XmlWriter writer, string localName, Action content)
		{
			// The element is opened before content runs and closed after it, so content writes
			// this element's attributes first and then its children.
			writer.WriteStartElement(localName, Namespace);
			content();
			writer.WriteEndElement();
		}

		#region Parameters

		internal static void WriteParameters(XmlWriter writer, IEnumerable<IParameter> parameters)
		{
			WriteElement(writer, "Parameters", () =>
			{
				// Parameters without a description are skipped, so they are missing when the
				// element is read back.
				foreach (var parameter in parameters.Where(p => p.ParameterDescription != null))
				{
					parameterSerializer.WriteXml(writer, parameter, Namespace);
				}
			});
		}

		/// <summary>
		/// Reads the parameters of a Parameters element. They carry no description yet (see
		/// <see cref="ParameterStore.CompleteDeserialization"/>).
		/// </summary>
		internal static void ReadParameters(XElement parametersElement, ParameterStore store)
		{
			// A missing Parameters element leaves the store unchanged.
			if (parametersElement == null)
			{
				return;
			}
			foreach (var element in parametersElement.Elements())
			{
				// Each child parameter gets its own reader, which is disposed once that one
				// parameter has been read.
				using (var reader = CreateReader(element))
				{
					store.SetParameter(parameterSerializer.ReadXml(reader));
				}
			}
		}

		#endregion

		#region References and vectors

		internal static void WriteReference(XmlWriter writer, MachineObjectReference reference)
		{
			MachineObjectReference.ToXml(reference, writer, Namespace);
		}

		internal static MachineObjectReference ReadReference(XElement referenceElement)
		{
			using (var reader = CreateReader(referenceElement))
			{
				return MachineObjectReference.FromXml(reader);
			}
		}

		internal static Vector ReadVector(XElement vectorElement)
		{
			using (var reader = CreateReader(vectorElement))
			{
				return Vector.FromXml(reader);
			}
		}

		#endregion

		#region Parameter descriptions

		/// <summary>
		/// Writes a ParameterDescription element. Simple values are written as value attributes of the Min, Max,
		/// Default, Increment and Option elements, positions, cuboids and references as their child element.
		/// </summary>
		internal static void WriteParameterDescription(XmlWriter writer, IParameterDescription description)
		{
			string typeName;
			// An unlisted value type throws before anything is written, so no partly written
			// element is left in the output.
			if (!typeNames.TryGetValue(description.ValueType, out typeName))
			{
				throw new InvalidOperationException("Parameter type " + description.ValueType + " not supported.");
			}
			writer.WriteStartElement("ParameterDescription", Namespace);
			writer.WriteAttributeString("type", typeName);
			writer.WriteAttributeString("name", description.Name);
			// The display name is written only when it differs from the name; on reading, an
			// absent attribute leaves the factory's DisplayName unset.
			if (!string.IsNullOrEmpty(description.DisplayName) && description.DisplayName != description.Name)
			{
				writer.WriteAttributeString("displayName", description.DisplayName);
			}
			writer.WriteAttributeString("direction", description.Direction.ToString());
			writer.WriteAttributeString("unit", description.Unit.UnitSymbol);
			writer.WriteAttributeString("precision", XmlConvert.ToString(description.Unit.Precision));
			// Access level, visibility and attributes are written as Int64 numbers, not names, and
			// are read back from those numbers with Enum.ToObject.
			writer.WriteAttributeString("accessLevel", XmlConvert.ToString(Convert.ToInt64(description.AccessLevel)));
			writer.WriteAttributeString("visibility", XmlConvert.ToString(Convert.ToInt64(description.Visibility)));
			writer.WriteAttributeString("attributes", XmlConvert.ToString(Convert.ToInt64(description.Attributes)));
			writer.WriteAttributeString("sort", XmlConvert.ToString(description.Sort));
			writer.WriteAttributeString("hasBounds", XmlConvert.ToString(description.HasBounds));
			writer.WriteAttributeString("hasDefault", XmlConvert.ToString(description.HasDefault));
			// Min and Max are written only under HasBounds, and Default only under HasDefault; the
			// reader takes each of them whenever its element is present.
			if (description.HasBounds)
			{
				WriteValue(writer, "Min", description.MinValue);
				WriteValue(writer, "Max", description.MaxValue);
			}
			if (description.HasDefault)
			{
				WriteValue(writer, "Default", description.DefaultValue);
			}
			// Increment is written only for int, double and float descriptions.
			if (description.IncrementValue != null && (description.ValueType == typeof(int) || description.ValueType == typeof(double) || description.ValueType == typeof(float)))
			{
				WriteValue(writer, "Increment", description.IncrementValue);
			}
			if (description.EnumValues != null)
			{
				// Each option becomes an Option element carrying its name. A null option value
				// leaves it with no value attribute and no child, which the reader turns back into
				// default(T).
				for (int i = 0; i < description.EnumValues.Count; i++)
				{
					writer.WriteStartElement("Option", Namespace);
					writer.WriteAttributeString("name", description.EnumValues.GetEnumOptionName(i));
					WriteValueContent(writer, description.EnumValues.GetEnumValue(i));
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads a ParameterDescription element into a new description.
		/// </summary>
		internal static IParameterDescription ReadParameterDescription(XElement element)
		{
			// Each case matches a name from typeNames and gives the generic reader a parser for
			// one value element; the result type of that parser fixes T.
			switch ((string)element.Attribute("type"))
			{
				case "Int":
					return ReadParameterDescription(element, e => XmlConvert.ToInt32(ValueOf(e)));
				case "Float":
					return ReadParameterDescription(element, e => XmlConvert.ToSingle(ValueOf(e)));
				case "Double":
					return ReadParameterDescription(element, e => XmlConvert.ToDouble(ValueOf(e)));
				case "Boolean":
					return ReadParameterDescription(element, e => XmlConvert.ToBoolean(ValueOf(e)));
				case "String":
					// String values bypass ValueOf, so a missing value attribute reads as null
					// instead of throwing.
					return ReadParameterDescription(element, e => (string)e.Attribute("value"));
				case "DateTime":
					return ReadParameterDescription(element, e => XmlConvert.ToDateTime(ValueOf(e), XmlDateTimeSerializationMode.RoundtripKind));
				case "Position":
					// Position and Cuboid values are the first child of the value element, as
					// WriteValueContent writes them.
					return ReadParameterDescription(element, e => ReadVector(e.Elements().First()));
				case "Cuboid":
					return ReadParameterDescription(element, e =>
					{
						using (var reader = CreateReader(e.Elements().First()))
						{
							return Cuboid.FromXml(reader);
						}
					});
				case "Reference":
					// An empty Reference value element stands for a null reference.
					return ReadParameterDescription(element, e => e.HasElements ? ReadReference(e.Elements().First()) : null);
				default:
					throw new XmlException("unsupported parameter description type: " + (string)element.Attribute("type"));
			}
		}

		private static IParameterDescription ReadParameterDescription<T>(XElement element, Func<XElement, T> readValue)
			where T : IComparable<T>, IEquatable<T>
		{
			var factory = new ParameterFactory<T>();
			factory.Name = (string)element.Attribute("name");
			var displayName = (string)element.Attribute("displayName");
			if (!string.IsNullOrEmpty(displayName))
			{
				factory.DisplayName = displayName;
			}
			factory.Direction = (ParameterDirection)Enum.Parse(typeof(ParameterDirection), (string)element.Attribute("direction"));
			// A missing unit falls back to the empty string, and a missing precision to 0.
			factory.Unit = UnitPool.GetUnit((string)element.Attribute("unit") ?? string.Empty, XmlConvert.ToInt16((string)element.Attribute("precision") ?? "0"));
			factory.AccessLevel = (AccessLevels)Enum.ToObject(typeof(AccessLevels), XmlConvert.ToInt64((string)element.Attribute("accessLevel")));
			factory.Visibility = (VisibilityLevels)Enum.ToObject(typeof(VisibilityLevels), XmlConvert.ToInt64((string)element.Attribute("visibility")));
			factory.Attributes = (ParameterAttributes)Enum.ToObject(typeof(ParameterAttributes), XmlConvert.ToInt64((string)element.Attribute("attributes")));
			factory.Sort = XmlConvert.ToInt32((string)element.Attribute("sort"));
			// Min, Max, Increment and Default are each read when their element exists, regardless
			// of the hasBounds and hasDefault attributes read below.
			var min = element.Element(Name("Min"));
			if (min != null)
			{
				factory.MinValue = readValue(min);
			}
			var max = element.Element(Name("Max"));
			if (max != null)
			{
				factory.MaxValue = readValue(max);
			}
			var increment = element.Element(Name("Increment"));
			if (increment != null)
			{
				factory.IncrementValue = readValue(increment);
			}
			var defaultValue = element.Element(Name("Default"));
			if (defaultValue != null)
			{
				factory.DefaultValue = readValue(defaultValue);
			}
			factory.HasBounds = XmlConvert.ToBoolean((string)element.Attribute("hasBounds"));
			factory.HasDefault = XmlConvert.ToBoolean((string)element.Attribute("hasDefault"));
			// Options are taken in document order, so they keep the order in which they were
			// written.
			var options = element.Elements(Name("Option")).ToList();
			if (options.Count > 0)
			{
				factory.Enumeration = new Enumeration<T>();
				foreach (var option in options)
				{
					// An option with neither a value attribute nor a child element was written for
					// a null value and gets default(T), which is null for a Reference.
					bool isNull = option.Attribute("value") == null && !option.HasElements;
					factory.Enumeration.AddOption(isNull ? default(T) : readValue(option), (string)option.Attribute("name"));
				}
			}
			return factory.Create();
		}

		/// <summary>
		/// Used by the numeric, boolean and date parsers, where an absent attribute raises an
		/// XmlException that names the element.
		/// </summary>
		private static string ValueOf(XElement element)
		{
			var value = (string)element.Attribute("value");
			if (value == null)
			{
				throw new XmlException("missing value attribute in " + element.Name.LocalName);
			}
			return value;
		}

		private static void WriteValue(XmlWriter writer, string localName, object value)
		{
			writer.WriteStartElement(localName, Namespace);
			WriteValueContent(writer, value);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a value into the current element; null writes nothing.
		/// </summary>
		private static void WriteValueContent(XmlWriter writer, object value)
		{
			// Null leaves the element empty; the readers treat an empty Reference value or Option
			// as null.
			if (value == null)
			{
				return;
			}
			if (value is Vector)
			{
				Vector.ToXml(writer, (Vector)value, Namespace);
			}
			else if (value is Cuboid)
			{
				Cuboid.ToXml(writer, (Cuboid)value, Namespace);
			}
			else if (value is MachineObjectReference)
			{
				WriteReference(writer, (MachineObjectReference)value);
			}
			else if (value is string)
			{
				writer.WriteAttributeString("value", (string)value);
			}
			else if (value is DateTime)
			{
				// RoundtripKind keeps the DateTime's Kind and matches the mode used when reading.
				writer.WriteAttributeString("value", XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind));
			}
			else
			{
				writer.WriteAttributeString("value", XmlValue(value));
			}
		}

		/// <summary>
		/// double, float and bool go through XmlConvert so the text follows XML Schema form, for
		/// example true rather than True. Other values, such as int, use the invariant culture, so
		/// the current locale never changes the written text.
		/// </summary>
		private static string XmlValue(object value)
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
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
