using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The description of a kind of machine object. It holds the descriptions of the parameters the objects have,
	/// and the capabilities the objects implement.
	/// </summary>
	[XmlRoot("MachineObjectDescription", Namespace = XmlSerialization.PalPlusApiNamespaceURI)]
	public class MachineObjectDescriptionData : ParameterDescriptionContainerBase, IMachineObjectDescriptionData, IXmlSerializable
	{
		private string name;
		private string displayName;
		private string category;
		private readonly List<string> capabilities = new List<string>();
		private AccessLevels accessLevel = AccessLevels.All;
		private VisibilityLevels visibility = VisibilityLevels.Public;

		/// <summary>
		/// Initializes a new instance of the MachineObjectDescriptionData class.
		/// </summary>
		/// <param name="name">The name of the description, e.g. "AgitatorDescription".</param>
		/// <param name="capabilities">The capabilities the described objects implement.</param>
		/// <param name="parameterDescriptions">The descriptions of the parameters of the described objects.</param>
		/// <param name="accessLevel">The access level needed to change the described objects.</param>
		/// <param name="visibility">Where the described objects are shown.</param>
		/// <param name="displayName">The display name of the description, null if it has none.</param>
		/// <param name="category">The module category of the described objects, null if it has none.</param>
		public MachineObjectDescriptionData(string name, IEnumerable<string> capabilities, IEnumerable<IParameterDescription> parameterDescriptions,
			AccessLevels accessLevel = AccessLevels.All, VisibilityLevels visibility = VisibilityLevels.Public, string displayName = null,
			string category = null)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			this.name = name;
			this.displayName = displayName;
			this.category = category;
			this.accessLevel = accessLevel;
			this.visibility = visibility;
			if (capabilities != null)
			{
				this.capabilities.AddRange(capabilities.Distinct());
			}
			if (parameterDescriptions != null)
			{
				foreach (var parameterDescription in parameterDescriptions)
				{
					AddParameterDescription(parameterDescription);
				}
			}
		}

		/// <summary>
		/// Initializes an empty instance, to be filled by <see cref="ReadXml"/>.
		/// </summary>
		public MachineObjectDescriptionData()
		{
		}

		/// <summary>
		/// The namespace of the extension that brings the description, null for the core descriptions.
		/// </summary>
		public string Namespace { get; set; }

		public string Name
		{
			get { return name; }
		}

		public override string DescriptionName
		{
			get { return name; }
		}

		public IEnumerable<string> Capabilities
		{
			get { return capabilities; }
		}

		public AccessLevels AccessLevel
		{
			get { return accessLevel; }
		}

		public VisibilityLevels Visibility
		{
			get { return visibility; }
		}

		public string Category
		{
			get { return category ?? "Unknown"; }
		}

		public bool HasCapability(string capability)
		{
			return capabilities.Contains(capability);
		}

		public MachineObjectReference GetReference()
		{
			return MachineObjectReference.FromDescription(name);
		}

		public string GetDisplayName()
		{
			return displayName;
		}

		public string GetDisplayCategoryName()
		{
			return ModelTranslations.ResolveText(Resources.CoreMachineObjectResources.ResourceManager, "MOCategories", Category, null) ?? Category;
		}

		public override string ToString()
		{
			return name;
		}

		#region IXmlSerializable

		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			var element = DataObjectXml.ReadElement(reader);
			name = (string)element.Attribute("name");
			displayName = (string)element.Attribute("displayName");
			category = (string)element.Attribute("category");
			Namespace = (string)element.Attribute("namespace");
			accessLevel = (AccessLevels)Enum.ToObject(typeof(AccessLevels), XmlConvert.ToInt64((string)element.Attribute("accessLevel") ?? "0"));
			visibility = (VisibilityLevels)Enum.ToObject(typeof(VisibilityLevels), XmlConvert.ToInt64((string)element.Attribute("visibility") ?? "0"));
			capabilities.Clear();
			capabilities.AddRange(element.Elements(DataObjectXml.Name("Capability")).Select(e => (string)e.Attribute("name")));
			ClearParameterDescriptions();
			foreach (var parameterDescription in element.Elements(DataObjectXml.Name("ParameterDescription")))
			{
				AddParameterDescription(DataObjectXml.ReadParameterDescription(parameterDescription));
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("name", name);
			if (displayName != null)
			{
				writer.WriteAttributeString("displayName", displayName);
			}
			if (category != null)
			{
				writer.WriteAttributeString("category", category);
			}
			if (Namespace != null)
			{
				writer.WriteAttributeString("namespace", Namespace);
			}
			writer.WriteAttributeString("accessLevel", XmlConvert.ToString(Convert.ToInt64(accessLevel)));
			writer.WriteAttributeString("visibility", XmlConvert.ToString(Convert.ToInt64(visibility)));
			foreach (var capability in capabilities)
			{
				DataObjectXml.WriteElement(writer, "Capability", () => writer.WriteAttributeString("name", capability));
			}
			foreach (var parameterDescription in ParameterDescriptions)
			{
				DataObjectXml.WriteParameterDescription(writer, parameterDescription);
			}
		}

		#endregion
	}
}
