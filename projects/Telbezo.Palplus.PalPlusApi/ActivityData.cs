using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// An activity with its parameter values. The typed activities (PalPlusObjects) derive from this class; an
	/// activity created from existing data shares that data.
	/// </summary>
	[XmlRoot("Activity", Namespace = XmlSerialization.PalPlusApiNamespaceURI)]
	public class ActivityData : IActivityData, IXmlSerializable
	{
		/// <summary>
		/// The data of the activity, shared by the activities created from the same data.
		/// </summary>
		private sealed class SharedData
		{
			internal IActivityDescriptionData Description;
			internal string ActivityName;
			internal ParameterStore Parameters = new ParameterStore();
		}

		private readonly SharedData data;

		/// <summary>
		/// Initializes an activity without description; it is usable once <see cref="ActivityDescription"/> is set.
		/// </summary>
		public ActivityData()
		{
			data = new SharedData();
		}

		/// <summary>
		/// Initializes an activity of the given description, with no parameter values set.
		/// </summary>
		public ActivityData(IActivityDescriptionData activityDescription)
			: this()
		{
			if (activityDescription == null)
			{
				throw new ArgumentNullException("activityDescription");
			}
			ActivityDescription = activityDescription;
		}

		/// <summary>
		/// Wraps another activity; both share the same data.
		/// </summary>
		protected ActivityData(ActivityData other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			data = other.data;
		}

		/// <summary>
		/// Wraps another activity. An ActivityData shares its data; any other activity is copied.
		/// </summary>
		protected ActivityData(IActivityData other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			var activityData = other as ActivityData;
			if (activityData != null)
			{
				data = activityData.data;
				return;
			}
			data = new SharedData { Description = other.ActivityDescription, ActivityName = other.ActivityName };
			foreach (var parameter in other.Parameters)
			{
				data.Parameters.SetParameter(parameter);
			}
		}

		public string ActivityName
		{
			get { return data.Description != null ? data.Description.ActivityName : data.ActivityName; }
		}

		/// <summary>
		/// Gets or sets the description of the activity. Setting it drops the values of parameters the new
		/// description does not describe.
		/// </summary>
		public IActivityDescriptionData ActivityDescription
		{
			get { return data.Description; }
			set
			{
				data.Description = value;
				data.ActivityName = value != null ? value.ActivityName : null;
				data.Parameters.RemoveUndescribed(value);
			}
		}

		public bool IsSet(string parameterName)
		{
			return data.Parameters.IsSet(data.Description, parameterName);
		}

		public override string ToString()
		{
			return ActivityName;
		}

		#region IParameterContainer

		/// <summary>
		/// The name of the activity.
		/// </summary>
		public string Name
		{
			get { return ActivityName; }
		}

		public IParameterDescriptionContainer DescriptionContainer
		{
			get { return data.Description; }
		}

		public IEnumerable<IParameter> Parameters
		{
			get { return data.Parameters.Parameters; }
		}

		public IParameter GetParameter(string parameterName)
		{
			return data.Parameters.GetParameter(data.Description, parameterName);
		}

		public void SetParameter(IParameter parameter)
		{
			data.Parameters.SetParameter(parameter);
		}

		public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
		{
			return data.Parameters.GetParameter<T>(data.Description, parameterName);
		}

		public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
		{
			return data.Parameters.TryGetValue(data.Description, parameterName, out value);
		}

		public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
		{
			return data.Parameters.GetValue<T>(data.Description, parameterName);
		}

		public object GetValue(string parameterName)
		{
			return data.Parameters.GetValue(data.Description, parameterName);
		}

		public Quantity GetQuantity(string parameterName)
		{
			return data.Parameters.GetQuantity(data.Description, parameterName);
		}

		public bool TryGetQuantity(string parameterName, out Quantity quantity)
		{
			return data.Parameters.TryGetQuantity(data.Description, parameterName, out quantity);
		}

		public void SetValue(string parameterName, object value)
		{
			data.Parameters.SetValue(data.Description, parameterName, value);
		}

		public void SetQuantity(string parameterName, Quantity value)
		{
			data.Parameters.SetQuantity(data.Description, parameterName, value);
		}

		public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
		{
			data.Parameters.SetValue(data.Description, parameterName, value);
		}

		#endregion

		#region IXmlSerializable

		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Reads the activity, with its description, from its XML element.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			var element = DataObjectXml.ReadElement(reader);
			data.ActivityName = (string)element.Attribute("name");
			data.Description = null;
			var descriptionElement = element.Element(DataObjectXml.Name("Description"));
			if (descriptionElement != null)
			{
				var description = new ActivityDescriptionData();
				using (var descriptionReader = DataObjectXml.CreateReader(descriptionElement))
				{
					description.ReadXml(descriptionReader);
				}
				data.Description = description;
			}
			data.Parameters = new ParameterStore();
			DataObjectXml.ReadParameters(element.Element(DataObjectXml.Name("Parameters")), data.Parameters);
			data.Parameters.CompleteDeserialization(data.Description);
		}

		/// <summary>
		/// Writes the activity, with its description, into the current element.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("name", ActivityName);
			var description = data.Description as IXmlSerializable;
			if (description != null)
			{
				DataObjectXml.WriteElement(writer, "Description", () => description.WriteXml(writer));
			}
			DataObjectXml.WriteParameters(writer, Parameters);
		}

		#endregion
	}
}
