/*
 * Identifies a machine object in one of three ways: by a capability name, by a description name,
 * or by an instance name with an optional id. It converts between this form, pal: URIs and an XML
 * element with attributes. The factory methods and ReadXml fill the four instance fields. The Is…
 * properties classify a reference by which fields are set, and Address, CompareTo, GetHashCode,
 * ToString and WriteXml each branch on that classification. FromAddress parses the same path
 * layout that Address builds, using ToTypeName and ToDescriptionName to map between the two name
 * forms.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Reference to a machine object instance.
	/// </summary>
	[XmlSchemaProvider("GenerateSchema")]
	[XmlRoot("Reference", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class MachineObjectReference : IXmlSerializable, IComparable<MachineObjectReference>, IEquatable<MachineObjectReference>
	{
		/// <summary>
		/// For a capability reference this holds the capability name instead of a description name,
		/// which CapabilityName and WriteXml rely on.
		/// </summary>
		private string descriptionName;
		private bool isCapabilityReference;
		private string objectName;
		/// <summary>
		/// Guid.Empty means no id, and IsUniqueReference and WriteXml test against it.
		/// </summary>
		private Guid objectId;
		/// <summary>
		/// FromAddress resolves incoming URIs against this base, so a bare path such as
		/// /machineObject/type/Axis is accepted.
		/// </summary>
		private static readonly Uri rootUri = new Uri("pal://localhost");
		private static readonly Uri typeRootUri = new Uri("pal://localhost/machineObject/type");

		/// <summary>
		/// Xml-Serializer.
		/// </summary>
		public static readonly XmlSerializer XmlSerializer = XmlSerialization.GetXmlSerializer<MachineObjectReference>();

		/// <summary>
		/// Construct null-reference.
		/// </summary>
		private MachineObjectReference()
		{
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="descriptionName"></param>
		/// <param name="isCapabilityReference"></param>
		/// <param name="objectId"></param>
		/// <param name="objectName"></param>
		private MachineObjectReference(string descriptionName, bool isCapabilityReference, Guid objectId, string objectName)
		{
			this.isCapabilityReference = isCapabilityReference;
			this.descriptionName = descriptionName;
			this.objectName = objectName;
			this.objectId = objectId;
		}

		/// <summary>
		/// Returns null for a null URI and throws ArgumentException for any path outside the
		/// capability and type prefixes.
		/// </summary>
		public static MachineObjectReference FromAddress(Uri uri)
		{
			if (uri == null)
			{
				return null;
			}

			uri = new Uri(rootUri, uri);

			// Everything after the capability prefix is taken unchanged as the capability name.
			if (uri.AbsolutePath.StartsWith("/machineObject/capability/"))
			{
				return FromCapability(uri.AbsolutePath.Substring("/machineObject/capability/".Length));
			}

			if (uri.AbsolutePath.StartsWith("/machineObject/type/"))
			{
				// A fragment marks an object reference. For /machineObject/type/Axis?name=Left#id,
				// the text after '#' is parsed as a Guid and the name value Left is unescaped,
				// giving FromObject("AxisDescription", "Left", id).
				if (!string.IsNullOrEmpty(uri.Fragment))
				{
					try
					{
						var uriGuid = new Guid(uri.Fragment.Substring(1));

						string uriName = string.Empty;
						if (uri.Query.Length > 0)
						{
							// The query is split only on '=', and the name is taken only when the
							// first key is name. An empty name makes FromObject throw
							// ArgumentException, which is not caught here.
							string[] queryValues = uri.Query.Substring(1).Split('=');
							if ((queryValues.Length > 1) && (queryValues[0] == "name"))
							{
								uriName = queryValues[1];
							}
						}

						uriName = Uri.UnescapeDataString(uriName);
						return FromObject(ToDescriptionName(uri.AbsolutePath.Substring("/machineObject/type/".Length)), uriName, uriGuid);
					}
					catch (FormatException)
					{
					}
				}
				// Reached when there is no fragment or the fragment is not a valid Guid; any name
				// is then ignored and a description reference is returned.
				return FromDescription(ToDescriptionName(uri.AbsolutePath.Substring("/machineObject/type/".Length)));
			}
			throw new ArgumentException("Unsupported URI: " + uri);
		}

		/// <summary>
		/// Lets a reference be cast to Uri, with a null reference becoming a null Uri.
		/// </summary>
		public static explicit operator Uri(MachineObjectReference reference)
		{
			return reference == null ? null : reference.Address;
		}

		/// <summary>
		/// Builds the URI that FromAddress reads back: /capability/name for capabilities,
		/// /type/type name for descriptions, plus a name query and id fragment for object
		/// references.
		/// </summary>
		public Uri Address
		{
			get
			{
				var builder = new UriBuilder();

				builder.Scheme = "pal";
				builder.Path = "machineObject";

				if (IsCapabilityReference)
				{
					builder.Path += "/capability/" + CapabilityName;
				}
				else if(IsDescriptionReference)
				{
					builder.Path += "/type/" + ToTypeName(DescriptionName);
				}
				else
				{
					if (!string.IsNullOrEmpty(objectName))
					{
						builder.Query = "name=" + objectName;
					}
					builder.Path += "/type/" + ToTypeName(DescriptionName);
					// The id is written even when it is Guid.Empty, so FromAddress rebuilds such a
					// reference with an empty id.
					builder.Fragment = ObjectId.ToString();
				}
				return builder.Uri;
			}
		}

		/// <summary>
		/// Strips one trailing "Description", so "AxisDescription" becomes "Axis" and "Axis" is
		/// returned unchanged; a null argument throws through EndsWith.
		/// </summary>
		public static string ToTypeName(string descriptionName)
		{
			var typeName = descriptionName;
			if(typeName.EndsWith("Description"))
			{
				typeName = typeName.Remove(typeName.Length - "Description".Length);
			}
			return typeName;
		}

		/// <summary>
		/// Inverse of ToTypeName: "Axis" and "AxisDescription" both give "AxisDescription".
		/// </summary>
		public static string ToDescriptionName(string typeName)
		{
			return typeName.EndsWith("Description") ? typeName : typeName + "Description";
		}

		/// <summary>
		/// Construct machine object reference from a type-name.
		/// </summary>
		/// <param name="descriptionName"></param>
		/// <returns></returns>
		public static MachineObjectReference FromDescription(string descriptionName)
		{
			if (string.IsNullOrEmpty(descriptionName))
			{
				throw new ArgumentException("Invalid descriptionName specified");
			}

			// A null name and Guid.Empty make this a description reference that is not unique.
			return new MachineObjectReference(descriptionName, false, Guid.Empty, null);
		}

		/// <summary>
		/// Construct machine object reference from a capability name.
		/// </summary>
		/// <param name="capabilityName"></param>
		/// <returns></returns>
		public static MachineObjectReference FromCapability(string capabilityName)
		{
			if (string.IsNullOrEmpty(capabilityName))
			{
				throw new ArgumentException("Invalid capabilityName specified");
			}

			// The capability name is stored in the descriptionName field and read back through
			// CapabilityName.
			return new MachineObjectReference(capabilityName, true, Guid.Empty, null);
		}

		/// <summary>
		/// Construct machine object reference from a type and instance name and instance guid.
		/// </summary>
		/// <param name="descriptionName"></param>
		/// <param name="objectName"></param>
		/// <param name="objectId"></param>
		/// <returns></returns>
		public static MachineObjectReference FromObject(string descriptionName, string objectName, Guid objectId)
		{
			if (string.IsNullOrEmpty(descriptionName))
			{
				throw new ArgumentException("Invalid descriptionName specified.");
			}

			if (string.IsNullOrEmpty(objectName))
			{
				throw new ArgumentException("Invalid objectName specified.");
			}

			return new MachineObjectReference(descriptionName, false, objectId, objectName);
		}

		/// <summary>
		/// Construct machine object reference from a type and instance name.
		/// </summary>
		/// <param name="descriptionName"></param>
		/// <param name="objectName"></param>
		/// <returns></returns>
		public static MachineObjectReference FromObject(string descriptionName, string objectName)
		{
			if (string.IsNullOrEmpty(descriptionName))
			{
				throw new ArgumentException("Invalid descriptionName specified.");
			}

			if (string.IsNullOrEmpty(objectName))
			{
				throw new ArgumentException("Invalid objectName specified.");
			}

			// Without an id, IsUniqueReference is false, so CompareTo and GetHashCode fall back to
			// the name.
			return new MachineObjectReference(descriptionName, false, Guid.Empty, objectName);
		}

		/// <summary>
		/// Test whether reference is a description reference.
		/// </summary>
		public bool IsDescriptionReference
		{
			// Also true for capability references, so Address and CompareTo test
			// IsCapabilityReference before this property.
			get { return isCapabilityReference || string.IsNullOrEmpty(objectName); }
		}

		/// <summary>
		/// Test whether reference is a capability reference.
		/// </summary>
		public bool IsCapabilityReference
		{
			get { return isCapabilityReference; }
		}

		/// <summary>
		/// Test whether reference is a unique reference.
		/// </summary>
		public bool IsUniqueReference
		{
			get { return objectId != Guid.Empty; }
		}

		/// <summary>
		/// Test whether reference is an object reference.
		/// </summary>
		public bool IsObjectReference
		{
			get { return !string.IsNullOrEmpty(objectName); }
		}


		/// <summary>
		/// Matching description name.
		/// </summary>
		public string DescriptionName
		{
			get { return descriptionName; }
		}


		/// <summary>
		/// Matching capability name (if this is a capability reference).
		/// </summary>
		public string CapabilityName
		{
			get { return isCapabilityReference ? descriptionName : null; }
		}


		/// <summary>
		/// Name of matching instance.
		/// </summary>
		public string ObjectName
		{
			get { return objectName; }
		}


		/// <summary>
		/// Id of matching instance. Only when this is a unique reference.
		/// </summary>
		public Guid ObjectId
		{
			get { return objectId; }
		}

		/// <summary>
		/// Compare to another reference. Capability references are compared by capability name,
		/// description references by description name and object references by id or name.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public int CompareTo(MachineObjectReference other)
		{
			if (other == null)
			{
				// A non-null reference sorts after null.
				return 1;
			}

			if (IsCapabilityReference)
			{
				return other.IsCapabilityReference ? CapabilityName.CompareTo(other.CapabilityName) : 0;
			}
			// Reached only for non-capability references that have no name.
			if (IsDescriptionReference)
			{
				return DescriptionName.CompareTo(other.DescriptionName);
			}

			// Object references compare by id when this one has an id, otherwise by name with
			// culture-sensitive string comparison.
			return IsUniqueReference ? objectId.CompareTo(other.objectId) : objectName.CompareTo(other.objectName);
		}

		/// <summary>
		/// Compare for equality.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(MachineObjectReference other)
		{
			// Equality is a zero result from CompareTo, so two object references with the same
			// non-empty id are equal whatever their names.
			return CompareTo(other) == 0;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as MachineObjectReference);
		}

		/// <summary>
		/// Hashes the field that CompareTo uses for the same kind of reference.
		/// </summary>
		public override int GetHashCode()
		{
			if (IsCapabilityReference)
			{
				return CapabilityName.GetHashCode();
			}
			if (IsDescriptionReference)
			{
				return DescriptionName.GetHashCode();
			}
			return IsUniqueReference ? objectId.GetHashCode() : objectName.GetHashCode();
		}

		public override string ToString()
		{
			var b = new StringBuilder();

			b.Append("[MachineObjectReference: ");
			// Named references print name, id and description; the others print either the
			// capability name or the description name.
			if (IsObjectReference)
			{
				b.Append("objectName=");
				b.Append(ObjectName);
				b.Append(", objectId=");
				b.Append(ObjectId);
				b.Append(", description=");
				b.Append(descriptionName);
			}
			else if (IsCapabilityReference)
			{
				b.Append("capability=");
				b.Append(CapabilityName);
			}
			else
			{
				b.Append("description=");
				b.Append(DescriptionName);
			}
			b.Append(']');

			return b.ToString();
		}


		/// <summary>
		/// Wraps WriteXml in a Reference element of the given namespace.
		/// </summary>
		public static void ToXml(MachineObjectReference reference, XmlWriter writer, string namespaceUri)
		{
			writer.WriteStartElement("Reference", namespaceUri);
			((IXmlSerializable)reference).WriteXml(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Fills a fresh empty reference through ReadXml, which consumes the whole element.
		/// </summary>
		public static MachineObjectReference FromXml(XmlReader reader)
		{
			if ((reader.NodeType != XmlNodeType.Element) && (reader.Name != "Reference"))
			{
				throw new XmlException("Reader is not positioned correctly.");
			}

			var result = new MachineObjectReference();
			((IXmlSerializable)result).ReadXml(reader);
			return result;
		}

		#region Implementation of IXmlSerializable
		/// <summary>
		/// A "Capability:" prefix on descriptionName marks a capability reference, so
		/// "Capability:Clamp" gives capability Clamp. The name and objectId attributes are
		/// optional, and a malformed objectId is rethrown as XmlException.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			if (!reader.MoveToAttribute("descriptionName"))
			{
				throw new XmlException("missing descriptionName attribute");
			}
			descriptionName = reader.ReadContentAsString();
			if (descriptionName.StartsWith("Capability:"))
			{
				isCapabilityReference = true;
				descriptionName = descriptionName.Substring("Capability:".Length, descriptionName.Length - "Capability:".Length);
			}
			
			if (reader.MoveToAttribute("name"))
			{
				objectName = reader.ReadContentAsString();
			}

			if (reader.MoveToAttribute("objectId"))
			{
				try
				{
					objectId = new Guid(reader.ReadContentAsString());
				}
				catch (FormatException ex)
				{
					throw new XmlException("Invalid uuid read from XML stream", ex);
				}
			}

			// Returns from the attributes to the element and skips it, leaving the reader after
			// the Reference element.
			reader.MoveToElement();
			reader.Skip();
		}

		/// <summary>
		/// Writes the attributes that ReadXml expects, omitting the id when it is Guid.Empty and
		/// the name when it is empty, so reading back yields the same kind of reference.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			if (isCapabilityReference)
			{
				writer.WriteStartAttribute("descriptionName");
				writer.WriteValue("Capability:" + descriptionName);
				writer.WriteEndAttribute();
			}
			else
			{
				writer.WriteStartAttribute("descriptionName");
				writer.WriteValue(descriptionName);
				writer.WriteEndAttribute();
			}

			if (objectId != Guid.Empty)
			{
				writer.WriteStartAttribute("objectId");
				writer.WriteValue(objectId.ToString());
				writer.WriteEndAttribute();
			}

			if (!string.IsNullOrEmpty(objectName))
			{
				writer.WriteStartAttribute("name");
				writer.WriteValue(objectName);
				writer.WriteEndAttribute();
			}
		}

		/// <summary>
		/// Adds the API schema and, only if no schema for the base namespace is present yet, the
		/// base schema that defines ReferenceType.
		/// </summary>
		public static System.Xml.XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
		{
			schemaSet.Add(XmlSerialization.PalPlusApiSchema);
			if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
			{
				schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
			}
			return new System.Xml.XmlQualifiedName("ReferenceType", "http://telbezo.ch/pal3/base/v1/");
		}


		/// <summary>
		/// Returns null because XmlSerializer takes the schema from GenerateSchema, which is named
		/// in XmlSchemaProvider.
		/// </summary>
		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}
		#endregion
	}
}
