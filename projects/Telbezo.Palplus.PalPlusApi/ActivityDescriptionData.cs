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
	/// The description of an activity. The container holds the descriptions of the input parameters; the
	/// descriptions of the returned parameters are in <see cref="OutputParameterDescriptions"/>.
	/// </summary>
	[XmlRoot("ActivityDescription", Namespace = XmlSerialization.PalPlusApiNamespaceURI)]
	public class ActivityDescriptionData : ParameterDescriptionContainerBase, IActivityDescriptionData, IXmlSerializable
	{
		private string activityName;
		private string displayName;
		private readonly List<IParameterDescription> outputParameterDescriptions = new List<IParameterDescription>();
		private readonly List<string> capabilities = new List<string>();
		private readonly List<ActivityCharacteristics> characteristics = new List<ActivityCharacteristics>();
		private AccessLevels accessLevel = AccessLevels.All;
		private VisibilityLevels visibility = VisibilityLevels.Public;

		/// <summary>
		/// Initializes a new instance of the ActivityDescriptionData class.
		/// </summary>
		/// <param name="activityName">The name of the activity, e.g. "AspirateSyringe".</param>
		/// <param name="parameterDescriptions">The descriptions of the input parameters.</param>
		/// <param name="outputParameterDescriptions">The descriptions of the returned parameters.</param>
		/// <param name="capabilities">The capabilities the activity belongs to.</param>
		/// <param name="characteristics">The characteristics of the activity.</param>
		/// <param name="accessLevel">The access level needed to run the activity.</param>
		/// <param name="visibility">Where the activity is shown.</param>
		/// <param name="displayName">The display name of the activity, null if it has none.</param>
		public ActivityDescriptionData(string activityName, IEnumerable<IParameterDescription> parameterDescriptions,
			IEnumerable<IParameterDescription> outputParameterDescriptions, IEnumerable<string> capabilities = null,
			IEnumerable<ActivityCharacteristics> characteristics = null, AccessLevels accessLevel = AccessLevels.All,
			VisibilityLevels visibility = VisibilityLevels.Public, string displayName = null)
		{
			if (string.IsNullOrEmpty(activityName))
			{
				throw new ArgumentNullException("activityName");
			}
			this.activityName = activityName;
			this.displayName = displayName;
			this.accessLevel = accessLevel;
			this.visibility = visibility;
			if (parameterDescriptions != null)
			{
				foreach (var parameterDescription in parameterDescriptions)
				{
					AddParameterDescription(parameterDescription);
				}
			}
			if (outputParameterDescriptions != null)
			{
				this.outputParameterDescriptions.AddRange(outputParameterDescriptions);
			}
			if (capabilities != null)
			{
				this.capabilities.AddRange(capabilities.Distinct());
			}
			if (characteristics != null)
			{
				this.characteristics.AddRange(characteristics.Distinct());
			}
		}

		/// <summary>
		/// Initializes an empty instance, to be filled by <see cref="ReadXml"/>.
		/// </summary>
		public ActivityDescriptionData()
		{
		}

		/// <summary>
		/// The namespace of the extension that brings the activity, null for the core activities.
		/// </summary>
		public string Namespace { get; set; }

		public string ActivityName
		{
			get { return activityName; }
		}

		public override string DescriptionName
		{
			get { return activityName; }
		}

		public IEnumerable<IParameterDescription> OutputParameterDescriptions
		{
			get { return outputParameterDescriptions; }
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

		public IActivityData Create()
		{
			return new ActivityData(this);
		}

		public bool HasCharacteristic(ActivityCharacteristics characteristic)
		{
			return characteristics.Contains(characteristic);
		}

		public bool HasCapability(string capability)
		{
			return capabilities.Contains(capability);
		}

		public string GetDisplayName()
		{
			return displayName;
		}

		public override string ToString()
		{
			return activityName;
		}

		#region IXmlSerializable

		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			var element = DataObjectXml.ReadElement(reader);
			activityName = (string)element.Attribute("name");
			displayName = (string)element.Attribute("displayName");
			Namespace = (string)element.Attribute("namespace");
			accessLevel = (AccessLevels)Enum.ToObject(typeof(AccessLevels), XmlConvert.ToInt64((string)element.Attribute("accessLevel") ?? "0"));
			visibility = (VisibilityLevels)Enum.ToObject(typeof(VisibilityLevels), XmlConvert.ToInt64((string)element.Attribute("visibility") ?? "0"));
			capabilities.Clear();
			capabilities.AddRange(element.Elements(DataObjectXml.Name("Capability")).Select(e => (string)e.Attribute("name")));
			characteristics.Clear();
			characteristics.AddRange(element.Elements(DataObjectXml.Name("Characteristic"))
				.Select(e => (ActivityCharacteristics)Enum.Parse(typeof(ActivityCharacteristics), (string)e.Attribute("name"))));
			ClearParameterDescriptions();
			foreach (var parameterDescription in element.Elements(DataObjectXml.Name("ParameterDescription")))
			{
				AddParameterDescription(DataObjectXml.ReadParameterDescription(parameterDescription));
			}
			outputParameterDescriptions.Clear();
			var outputs = element.Element(DataObjectXml.Name("Output"));
			if (outputs != null)
			{
				outputParameterDescriptions.AddRange(outputs.Elements().Select(DataObjectXml.ReadParameterDescription));
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("name", activityName);
			if (displayName != null)
			{
				writer.WriteAttributeString("displayName", displayName);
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
			foreach (var characteristic in characteristics)
			{
				DataObjectXml.WriteElement(writer, "Characteristic", () => writer.WriteAttributeString("name", characteristic.ToString()));
			}
			foreach (var parameterDescription in ParameterDescriptions)
			{
				DataObjectXml.WriteParameterDescription(writer, parameterDescription);
			}
			DataObjectXml.WriteElement(writer, "Output", () =>
			{
				foreach (var parameterDescription in outputParameterDescriptions)
				{
					DataObjectXml.WriteParameterDescription(writer, parameterDescription);
				}
			});
		}

		#endregion
	}
}
