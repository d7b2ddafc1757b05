/*
 * Reads and writes the offline machine configuration document. Read checks the root element and
 * parses it into an XElement for LINQ access. It builds the capability, object and activity
 * descriptions and hands them, with the identity attributes, to machine.Reset. It then adds
 * reference targets, child rules, the teaching reference, valve drive files, the object tree and
 * the device memories, in that order. Write does the reverse through an XmlWriter appended to a
 * new XmlDocument, then appends the object subtrees and device memories as DOM nodes. Both expect
 * the caller to hold the machine's lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The file format of an offline machine configuration: one MachineConfiguration element (namespace
	/// <see cref="XmlSerialization.PalPlusApiNamespaceURI"/>) with
	/// <list type="bullet">
	/// <item>the identity of the machine as attributes (name, serialNumber, productId, productVersion, softwareVersion, changeSet, edition, encryption),</item>
	/// <item>Capabilities: CapabilityDescription elements (name, Inherits elements, ParameterDescription elements),</item>
	/// <item>MachineObjectDescriptions: MachineObjectDescription elements (see <see cref="MachineObjectDescriptionData"/>),</item>
	/// <item>ActivityDescriptions: ActivityDescription elements (see <see cref="ActivityDescriptionData"/>),</item>
	/// <item>MachineObjects: the object tree as nested MachineObject elements (descriptionName, objectId, name,
	/// optional state; Parameters, TeachPoints with arm="Left"/"Right"),</item>
	/// <item>ReferenceTargets: Target elements (description, parameter) holding the description or capability
	/// references of the objects that may be the value of that reference parameter,</item>
	/// <item>ChildRules: Parent elements (description) with Child elements (description) naming the objects that
	/// may be created below objects of a description,</item>
	/// <item>optional TeachingReference (a vector), ValveDriveConfigurations (File elements with name and base64
	/// content) and DeviceMemories (MachineObject elements: the configurations kept in the devices).</item>
	/// </list>
	/// </summary>
	internal static class OfflineConfigurationXml
	{
		/// <summary>
		/// Read accepts a document only if its root has this local name in DataObjectXml.Namespace,
		/// and Write emits the same, so a written document reads back.
		/// </summary>
		internal const string RootName = "MachineConfiguration";

		/// <summary>
		/// Prefix for LINQ element names: Children and the element lookups in Read find only
		/// elements in this namespace, so an element with the right local name in another namespace
		/// counts as absent.
		/// </summary>
		private static readonly XNamespace ns = DataObjectXml.Namespace;

		/// <summary>
		/// Replaces the content of the machine by the configuration of the document. The caller holds the lock.
		/// </summary>
		internal static void Read(OfflineMachine machine, XmlDocument document)
		{
			// The check compares the local name and the namespace URI, so the root's prefix does
			// not matter; a document without a root element is rejected as well.
			var root = document.DocumentElement;
			if (root == null || root.LocalName != RootName || root.NamespaceURI != DataObjectXml.Namespace)
			{
				throw new XmlException(string.Format("The document is no machine configuration (expected a {0} element in {1}).", RootName, DataObjectXml.Namespace));
			}
			// The sections read with LINQ come from this parsed copy; the object tree and the
			// device memories are read from the DOM root below, because ReadSubtree and
			// AddDeviceMemoryElement take XmlElement nodes.
			var rootElement = XElement.Parse(root.OuterXml);

			// The three description lists are fully built by ToList before Reset, so a malformed
			// description throws before the machine is touched.
			var capabilities = Children(rootElement, "Capabilities", "CapabilityDescription").Select(ReadCapability).ToList();
			var objectDescriptions = Children(rootElement, "MachineObjectDescriptions", "MachineObjectDescription")
				.Select(e => ReadSerializable(e, new MachineObjectDescriptionData())).Cast<IMachineObjectDescriptionData>().ToList();
			var activityDescriptions = Children(rootElement, "ActivityDescriptions", "ActivityDescription")
				.Select(e => ReadSerializable(e, new ActivityDescriptionData())).Cast<IActivityDescriptionData>().ToList();

			// A missing or empty softwareVersion becomes a null Version; any other text must parse
			// as a Version, or the constructor throws before Reset is called.
			var softwareVersion = (string)rootElement.Attribute("softwareVersion");
			// Reset receives the identity and the descriptions first; the rules, files and objects
			// below are added to the machine only after it.
			machine.Reset((string)rootElement.Attribute("name"), (string)rootElement.Attribute("serialNumber"), (string)rootElement.Attribute("productId"),
				(string)rootElement.Attribute("productVersion"), string.IsNullOrEmpty(softwareVersion) ? null : new Version(softwareVersion),
				(string)rootElement.Attribute("changeSet"), (string)rootElement.Attribute("edition"), (string)rootElement.Attribute("encryption"),
				objectDescriptions, capabilities, activityDescriptions);

			foreach (var target in Children(rootElement, "ReferenceTargets", "Target"))
			{
				// Each child element of a Target is one reference, added under the Target's
				// description and parameter; a Target without children adds nothing.
				foreach (var reference in target.Elements())
				{
					machine.AddReferenceTarget((string)target.Attribute("description"), (string)target.Attribute("parameter"), DataObjectXml.ReadReference(reference));
				}
			}
			foreach (var rule in Children(rootElement, "ChildRules", "Parent"))
			{
				// Each Child element yields one rule pairing the Parent's description with the
				// Child's description.
				foreach (var child in rule.Elements(ns + "Child"))
				{
					machine.AddChildRule((string)rule.Attribute("description"), (string)child.Attribute("description"));
				}
			}

			var teachingReference = rootElement.Element(ns + "TeachingReference");
			// Only the first child element is read as the vector; an absent or empty
			// TeachingReference leaves the machine's value as it is.
			if (teachingReference != null && teachingReference.HasElements)
			{
				machine.TeachingReference = DataObjectXml.ReadVector(teachingReference.Elements().First());
			}

			foreach (var file in Children(rootElement, "ValveDriveConfigurations", "File"))
			{
				// The base64 text is trimmed so surrounding whitespace from indented output is
				// removed; Convert.FromBase64String throws on text that is not base64.
				machine.SaveValveDriveConfiguration((string)file.Attribute("name"), Convert.FromBase64String(file.Value.Trim()));
			}

			var objects = ChildElements(root, "MachineObjects");
			foreach (var element in objects)
			{
				// Each top-level element of MachineObjects is read as a root subtree, with no
				// parent.
				machine.ReadSubtree(element, null, false, null);
			}
			foreach (var element in ChildElements(root, "DeviceMemories"))
			{
				// The objectId attribute must hold a Guid string, otherwise the Guid constructor
				// throws.
				machine.AddDeviceMemoryElement(new Guid(element.GetAttribute("objectId")), element);
			}
		}

		/// <summary>
		/// Writes the machine into a new document. The caller holds the lock.
		/// </summary>
		internal static XmlDocument Write(OfflineMachine machine)
		{
			var document = new XmlDocument();
			// The document is filled through an XmlWriter obtained from its navigator, so the
			// elements are written in order straight into the DOM.
			var navigator = document.CreateNavigator();
			using (var writer = navigator.AppendChild())
			{
				writer.WriteStartElement(RootName, DataObjectXml.Namespace);
				writer.WriteAttributeString("name", machine.Name);
				writer.WriteAttributeString("serialNumber", machine.SerialNumber);
				writer.WriteAttributeString("productId", machine.ProductId);
				writer.WriteAttributeString("productVersion", machine.ProductVersion);
				writer.WriteAttributeString("softwareVersion", machine.SoftwareVersion.ToString());
				writer.WriteAttributeString("changeSet", machine.ChangeSet);
				writer.WriteAttributeString("edition", machine.Edition);
				writer.WriteAttributeString("encryption", machine.Encryption);

				DataObjectXml.WriteElement(writer, "Capabilities", () =>
				{
					foreach (var capability in machine.CapabilityDescriptions)
					{
						WriteCapability(writer, capability);
					}
				});
				DataObjectXml.WriteElement(writer, "MachineObjectDescriptions", () =>
				{
					foreach (var description in machine.MachineObjectDescriptions)
					{
						// ToSerializable turns descriptions of another type into the concrete data
						// classes, whose WriteXml produces the content ReadSerializable reads
						// back.
						DataObjectXml.WriteElement(writer, "MachineObjectDescription", () => ToSerializable(description).WriteXml(writer));
					}
				});
				DataObjectXml.WriteElement(writer, "ActivityDescriptions", () =>
				{
					foreach (var description in machine.ActivityDescriptions)
					{
						DataObjectXml.WriteElement(writer, "ActivityDescription", () => ToSerializable(description).WriteXml(writer));
					}
				});
				DataObjectXml.WriteElement(writer, "ReferenceTargets", () =>
				{
					foreach (var target in machine.ReferenceTargets)
					{
						DataObjectXml.WriteElement(writer, "Target", () =>
						{
							// ReferenceTargets keys join description and parameter with '/';
							// splitting at the first '/' turns a key "A/B" into description "A"
							// and parameter "B".
							var separator = target.Key.IndexOf('/');
							writer.WriteAttributeString("description", target.Key.Substring(0, separator));
							writer.WriteAttributeString("parameter", target.Key.Substring(separator + 1));
							foreach (var reference in target.Value)
							{
								DataObjectXml.WriteReference(writer, reference);
							}
						});
					}
				});
				DataObjectXml.WriteElement(writer, "ChildRules", () =>
				{
					foreach (var rule in machine.ChildRules)
					{
						DataObjectXml.WriteElement(writer, "Parent", () =>
						{
							writer.WriteAttributeString("description", rule.Key);
							foreach (var child in rule.Value)
							{
								DataObjectXml.WriteElement(writer, "Child", () => writer.WriteAttributeString("description", child));
							}
						});
					}
				});
				// The teaching reference is nullable; without a value the element is left out, and
				// Read then leaves the machine's value alone.
				if (machine.TeachingReference != null)
				{
					DataObjectXml.WriteElement(writer, "TeachingReference", () => Vector.ToXml(writer, machine.TeachingReference.Value, DataObjectXml.Namespace));
				}
				// The list is taken once, so the count check and the loop see the same entries;
				// the section is written only when there are files.
				var valveDriveConfigurations = machine.ValveDriveConfigurations.ToList();
				if (valveDriveConfigurations.Count > 0)
				{
					DataObjectXml.WriteElement(writer, "ValveDriveConfigurations", () =>
					{
						foreach (var file in valveDriveConfigurations)
						{
							DataObjectXml.WriteElement(writer, "File", () =>
							{
								writer.WriteAttributeString("name", file.Key);
								writer.WriteString(Convert.ToBase64String(file.Value));
							});
						}
					});
				}
				// MachineObjects is written empty as the last element of the root, so after the
				// writer is closed root.LastChild is that element and the subtrees are appended
				// into it.
				writer.WriteStartElement("MachineObjects", DataObjectXml.Namespace);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}

			// The writer was disposed at the end of the using block, which completes the nodes it
			// appended, so the root can be read here.
			var root = document.DocumentElement;
			var objects = (XmlElement)root.LastChild;
			foreach (var rootId in machine.RootIds)
			{
				objects.AppendChild(machine.WriteSubtree(document, rootId));
			}
			// DeviceMemories is appended after MachineObjects; AppendElements adds no container
			// when the machine has no device memories.
			AppendElements(document, "DeviceMemories", machine.DeviceMemoryElements.Select(m => m.Value));
			return document;
		}

		private static void AppendElements(XmlDocument document, string containerName, IEnumerable<XmlElement> elements)
		{
			// The elements are collected first, so an empty input adds no empty container.
			var list = elements.ToList();
			if (list.Count == 0)
			{
				return;
			}
			var container = document.CreateElement(containerName, DataObjectXml.Namespace);
			foreach (var element in list)
			{
				// ImportNode with deep set to true copies each element with its descendants into
				// this document, because nodes of another document cannot be appended directly.
				container.AppendChild(document.ImportNode(element, true));
			}
			document.DocumentElement.AppendChild(container);
		}

		private static IEnumerable<XElement> Children(XElement root, string containerName, string elementName)
		{
			// A missing container yields an empty sequence, so absent optional sections read as
			// empty.
			var container = root.Element(ns + containerName);
			return container == null ? Enumerable.Empty<XElement>() : container.Elements(ns + elementName);
		}

		private static IEnumerable<XmlElement> ChildElements(XmlElement root, string containerName)
		{
			// Only the first matching container counts; its child elements are copied into a list,
			// so later changes to the DOM do not alter the returned sequence.
			var container = root.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == containerName && e.NamespaceURI == DataObjectXml.Namespace);
			return container == null ? Enumerable.Empty<XmlElement>() : container.ChildNodes.OfType<XmlElement>().ToList();
		}

		private static T ReadSerializable<T>(XElement element, T target) where T : System.Xml.Serialization.IXmlSerializable
		{
			using (var reader = element.CreateReader())
			{
				// MoveToContent places the reader on the element itself, so ReadXml starts on the
				// description element.
				reader.MoveToContent();
				target.ReadXml(reader);
			}
			return target;
		}

		#region Capabilities

		private static ICapabilityDescriptionData ReadCapability(XElement element)
		{
			// Visibility is stored as the numeric value of VisibilityLevels, and a capability
			// without the attribute is Public; for example visibility="2" becomes
			// (VisibilityLevels)2.
			var visibility = (string)element.Attribute("visibility");
			return new CapabilityDescriptionData((string)element.Attribute("name"),
				element.Elements(ns + "Inherits").Select(e => (string)e.Attribute("name")),
				element.Elements(ns + "ParameterDescription").Select(DataObjectXml.ReadParameterDescription).ToList(),
				visibility == null ? VisibilityLevels.Public : (VisibilityLevels)Enum.ToObject(typeof(VisibilityLevels), XmlConvert.ToInt64(visibility)));
		}

		private static void WriteCapability(XmlWriter writer, ICapabilityDescriptionData capability)
		{
			DataObjectXml.WriteElement(writer, "CapabilityDescription", () =>
			{
				writer.WriteAttributeString("name", capability.Name);
				// The enum is written as an Int64 string, matching the XmlConvert.ToInt64 parse in
				// ReadCapability.
				writer.WriteAttributeString("visibility", XmlConvert.ToString(Convert.ToInt64(capability.Visibility)));
				foreach (var inherited in capability.InheritedCapabilities)
				{
					DataObjectXml.WriteElement(writer, "Inherits", () => writer.WriteAttributeString("name", inherited));
				}
				foreach (var parameterDescription in capability.ParameterDescriptions)
				{
					DataObjectXml.WriteParameterDescription(writer, parameterDescription);
				}
			});
		}

		#endregion

		#region Descriptions of other origin

		/// <summary>
		/// Gets a description that can write itself (a copy for descriptions of other origin, e.g. of a connected machine).
		/// </summary>
		internal static MachineObjectDescriptionData ToSerializable(IMachineObjectDescriptionData description)
		{
			// An instance of the concrete class is returned as it is; any other implementation is
			// copied through its interface members.
			return description as MachineObjectDescriptionData
				?? new MachineObjectDescriptionData(description.Name, description.Capabilities, description.ParameterDescriptions,
					description.AccessLevel, description.Visibility, description.GetDisplayName(), description.Category);
		}

		/// <summary>
		/// Gets a description that can write itself (a copy for descriptions of other origin, e.g. of a connected machine).
		/// </summary>
		internal static ActivityDescriptionData ToSerializable(IActivityDescriptionData description)
		{
			return description as ActivityDescriptionData
				?? new ActivityDescriptionData(description.ActivityName, description.ParameterDescriptions, description.OutputParameterDescriptions,
					description.Capabilities,
					Enum.GetValues(typeof(ActivityCharacteristics)).Cast<ActivityCharacteristics>().Where(description.HasCharacteristic).ToList(),
					description.AccessLevel, description.Visibility, description.GetDisplayName());
		}

		/// <summary>
		/// Gets a capability description of this assembly (a copy for descriptions of other origin).
		/// </summary>
		internal static ICapabilityDescriptionData ToLocal(ICapabilityDescriptionData description)
		{
			// A CapabilityDescriptionData is returned unchanged; any other implementation is
			// copied.
			return description as CapabilityDescriptionData
				?? new CapabilityDescriptionData(description.Name, description.InheritedCapabilities, description.ParameterDescriptions, description.Visibility);
		}

		#endregion
	}
}
