using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Path to a machine object. Used when only some aspect of a machine object is
	/// of interest and not the specific machine object (e.g. when capabilities
	/// have more than one instance).
	/// </summary>
	[XmlRoot("MachineObjectPath", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	[XmlSchemaProvider("GenerateSchema")]
	public sealed class MachineObjectPath : IComparable<MachineObjectPath>, IEquatable<MachineObjectPath>, IXmlSerializable
	{
		/// <summary>
		/// Null only for None; any other path starts with "pal.".
		/// </summary>
		private string path;

		/// <summary>
		/// Path referring to no machine object. This is used e.g. for the Console-Object
		/// of Machine-Base-Objects.
		/// </summary>
		public static readonly MachineObjectPath None = new MachineObjectPath(null);

		/// <summary>
		/// Construct machine object path from path string.
		/// </summary>
		/// <param name="path"></param>
		private MachineObjectPath(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// Construct object path from list of path elements.
		/// The path has to be valid, no checks are made.
		/// </summary>
		/// <param name="elements"></param>
		/// <returns></returns>
		public static MachineObjectPath FromPath(IEnumerable<string> elements)
		{
			if (elements == null)
			{
				throw new ArgumentNullException("elements");
			}
			var pathString = string.Join(".", elements.ToArray());
			// Elements that already begin with "pal" are not prefixed again; for example
			// ["pal","a"] gives "pal.a".
			if (!pathString.StartsWith("pal."))
			{
				pathString = "pal." + pathString;
			}
			return new MachineObjectPath(pathString);
		}

		/// <summary>
		/// Construct object path from path string.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static MachineObjectPath FromPath(string path)
		{
			if (path == null)
			{
				throw new ArgumentNullException("path");
			}

			// At least four characters, so Substring(4) in PathElements cannot fail.
			if (path.Length < 4)
			{
				throw new ArgumentException("Invalid path specified.");
			}

			if (!path.StartsWith("pal."))
			{
				throw new ArgumentException("Invalid path prefix.");
			}

			return new MachineObjectPath(path);
		}

		/// <summary>
		/// Split path into path-elements. Returns no elements for <see cref="None"/>.
		/// </summary>
		/// <value>The path elements.</value>
		public IEnumerable<string> PathElements
		{
			get
			{
				// Strips the "pal." prefix; for example "pal.a.b" gives ["a","b"].
				return path == null ? new string[] { } : path.Substring(4).Split('.');
			}
		}

		#region Implementation of IComparable<MachineObjectPath>
		/// <summary>
		/// Compare two object paths.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public int CompareTo(MachineObjectPath other)
		{
			// Throws NullReferenceException for a null other; None sorts before any path because
			// string.Compare puts null first.
			return string.Compare(path, other.path);
		}
		#endregion

		#region Implementation of IEquatable<MachineObjectPath>
		/// <summary>
		/// Test for equality.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(MachineObjectPath other)
		{
			return other != null && string.Equals(path, other.path);
		}
		#endregion

		public override bool Equals(object other)
		{
			return Equals(other as MachineObjectPath);
		}


		public override int GetHashCode()
		{
			// A null path hashes to zero, so every instance equal to None hashes alike.
			return path == null ? 0 : path.GetHashCode();
		}

		public string ToEscapedString()
		{
			// Only spaces are escaped; for example "pal.a b" becomes "pal.a%20b".
			return path == null ? null : path.Replace(" ", "%20");
		}

		public override string ToString()
		{
			return path;
		}


		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public static System.Xml.XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
		{
			schemaSet.Add(XmlSerialization.PalPlusApiSchema);
			return new System.Xml.XmlQualifiedName("MachineObjectPathParameterType", "http://telbezo.ch/pal3/api/v1/");
		}

		public void ReadXml(XmlReader reader)
		{
			if (!reader.MoveToAttribute("value"))
			{
				throw new XmlException("missing attribute 'value'");
			}
			// The path is taken as read, without the prefix checks of FromPath.
			path = reader.ReadContentAsString();
			if (path.Length == 0)
			{
				path = null;
			}
			reader.MoveToElement();
			reader.Skip();
		}

		public void WriteXml(XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			writer.WriteAttributeString("value", path);
		}

		
	}
}
