using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A machine object: its description, its parameter values, its parent and children and its teach points
	/// for the left and the right robot arm. The typed machine objects (PalPlusObjects) wrap an instance of this
	/// class and share its data.
	/// </summary>
	[XmlRoot("MachineObject", Namespace = XmlSerialization.PalPlusApiNamespaceURI)]
	public class MachineObjectData : IMachineObjectData, IPartialSerialized
	{
		/// <summary>
		/// The data of the object. Wrappers created by the copy constructors share it, so a change made
		/// through one of them is seen by all.
		/// </summary>
		private sealed class SharedData
		{
			internal IMachineObjectDescriptionData Description;
			internal string DescriptionName;
			internal Guid ObjectId;
			internal string Name;
			internal ParameterStore Parameters = new ParameterStore();
			internal readonly List<MachineObjectReference> Children = new List<MachineObjectReference>();
			internal MachineObjectReference Parent;
			internal readonly List<Vector> LeftTeachPoints = new List<Vector>();
			internal readonly List<Vector> RightTeachPoints = new List<Vector>();
			internal DataObjectState State = DataObjectState.Ok;

			/// <summary>
			/// For an update object: the parameter values at the time it was created. Only values that differ
			/// from these are changes.
			/// </summary>
			internal Dictionary<string, object> OriginalValues;
			internal List<Vector> OriginalLeftTeachPoints;
			internal List<Vector> OriginalRightTeachPoints;
		}

		private readonly SharedData data;

		/// <summary>
		/// Initializes an empty instance, to be filled by <see cref="ReadXml"/>.
		/// </summary>
		public MachineObjectData()
		{
			data = new SharedData();
		}

		/// <summary>
		/// Initializes a new instance of the MachineObjectData class without teach points.
		/// </summary>
		/// <param name="description">The description of the object.</param>
		/// <param name="objectId">The unique id of the object.</param>
		/// <param name="name">The name of the object.</param>
		/// <param name="parameters">The parameters that have a value; the others read as the default of their description.</param>
		/// <param name="children">References to the child objects.</param>
		/// <param name="parent">Reference to the parent object, null for a root object.</param>
		public MachineObjectData(IMachineObjectDescriptionData description, Guid objectId, string name, IEnumerable<IParameter> parameters,
			IEnumerable<MachineObjectReference> children, MachineObjectReference parent)
			: this(description, objectId, name, parameters, children, null, null, parent)
		{
		}

		/// <summary>
		/// Initializes a new instance of the MachineObjectData class.
		/// </summary>
		/// <param name="description">The description of the object.</param>
		/// <param name="objectId">The unique id of the object.</param>
		/// <param name="name">The name of the object.</param>
		/// <param name="parameters">The parameters that have a value; the others read as the default of their description.</param>
		/// <param name="children">References to the child objects.</param>
		/// <param name="leftTeachPoints">The teach points for the left robot arm.</param>
		/// <param name="rightTeachPoints">The teach points for the right robot arm.</param>
		/// <param name="parent">Reference to the parent object, null for a root object.</param>
		public MachineObjectData(IMachineObjectDescriptionData description, Guid objectId, string name, IEnumerable<IParameter> parameters,
			IEnumerable<MachineObjectReference> children, IEnumerable<Vector> leftTeachPoints, IEnumerable<Vector> rightTeachPoints,
			MachineObjectReference parent)
			: this()
		{
			if (description == null)
			{
				throw new ArgumentNullException("description");
			}
			data.Description = description;
			data.DescriptionName = description.Name;
			data.ObjectId = objectId;
			data.Name = name;
			data.Parent = parent;
			if (parameters != null)
			{
				foreach (var parameter in parameters)
				{
					data.Parameters.SetParameter(parameter);
				}
			}
			if (children != null)
			{
				data.Children.AddRange(children);
			}
			if (leftTeachPoints != null)
			{
				data.LeftTeachPoints.AddRange(leftTeachPoints);
			}
			if (rightTeachPoints != null)
			{
				data.RightTeachPoints.AddRange(rightTeachPoints);
			}
		}

		/// <summary>
		/// Wraps another object; both share the same data.
		/// </summary>
		protected MachineObjectData(MachineObjectData other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			data = other.data;
		}

		/// <summary>
		/// Wraps another object. A MachineObjectData shares its data; any other object is copied.
		/// </summary>
		protected MachineObjectData(IMachineObjectData other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			var machineObjectData = other as MachineObjectData;
			if (machineObjectData != null)
			{
				data = machineObjectData.data;
				return;
			}
			data = new SharedData
			{
				Description = other.MachineObjectDescription,
				DescriptionName = other.DescriptionName,
				ObjectId = other.ObjectId,
				Name = other.Name,
				Parent = other.Parent,
				State = other.ObjectState,
			};
			foreach (var parameter in other.Parameters)
			{
				data.Parameters.SetParameter(parameter);
			}
			data.Children.AddRange(other.Children);
			data.LeftTeachPoints.AddRange(other.GetTeachPoints(RobotResources.Left));
			data.RightTeachPoints.AddRange(other.GetTeachPoints(RobotResources.Right));
		}

		#region IMachineObjectData

		public Guid ObjectId
		{
			get { return data.ObjectId; }
		}

		public string Name
		{
			get { return data.Name; }
		}

		public string DescriptionName
		{
			get { return data.Description != null ? data.Description.Name : data.DescriptionName; }
		}

		public IMachineObjectDescriptionData MachineObjectDescription
		{
			get { return data.Description; }
		}

		public IEnumerable<MachineObjectReference> Children
		{
			get { return data.Children; }
		}

		public MachineObjectReference Parent
		{
			get { return data.Parent; }
		}

		public bool HasParent
		{
			get { return data.Parent != null; }
		}

		/// <summary>
		/// The state of the object on the machine; set by the machine data service.
		/// </summary>
		public DataObjectState ObjectState
		{
			get { return data.State; }
			internal set { data.State = value; }
		}

		public bool HasError
		{
			get { return data.State == DataObjectState.Error; }
		}

		public MachineObjectReference GetReference()
		{
			return MachineObjectReference.FromObject(DescriptionName, data.Name, data.ObjectId);
		}

		/// <summary>
		/// Gets the teach points for the left arm, the right arm, or both (in this order) if the resource selects both.
		/// </summary>
		public IEnumerable<Vector> GetTeachPoints(RobotResources robotArm)
		{
			var teachPoints = new List<Vector>();
			if ((robotArm & RobotResources.Left) != 0)
			{
				teachPoints.AddRange(data.LeftTeachPoints);
			}
			if ((robotArm & RobotResources.Right) != 0)
			{
				teachPoints.AddRange(data.RightTeachPoints);
			}
			return teachPoints;
		}

		/// <summary>
		/// Replaces the teach points of the left arm, the right arm, or both if the resource selects both.
		/// </summary>
		public void SetTeachPoints(RobotResources robotArm, IEnumerable<Vector> teachPoints)
		{
			if ((robotArm & (RobotResources.Left | RobotResources.Right)) == 0)
			{
				throw new ArgumentException("The resource does not select a robot arm.", "robotArm");
			}
			var points = teachPoints == null ? new List<Vector>() : teachPoints.ToList();
			if ((robotArm & RobotResources.Left) != 0)
			{
				data.LeftTeachPoints.Clear();
				data.LeftTeachPoints.AddRange(points);
			}
			if ((robotArm & RobotResources.Right) != 0)
			{
				data.RightTeachPoints.Clear();
				data.RightTeachPoints.AddRange(points);
			}
		}

		/// <summary>
		/// Creates a copy of this object to be changed and saved with IMachineDataService.SaveMachineObject. The copy
		/// has its own parameter values and teach points; it remembers their values at the time of copying, so that
		/// only what was changed on the copy is saved.
		/// </summary>
		public IMachineObjectData CreateUpdateObject()
		{
			var copy = new MachineObjectData();
			copy.data.Description = data.Description;
			copy.data.DescriptionName = data.DescriptionName;
			copy.data.ObjectId = data.ObjectId;
			copy.data.Name = data.Name;
			copy.data.Parent = data.Parent;
			copy.data.State = data.State;
			copy.data.Parameters = data.Parameters.Clone();
			// The copy holds every described parameter, those without a value at their default (as the robot delivers them).
			foreach (var description in data.Description == null ? Enumerable.Empty<IParameterDescription>() : data.Description.ParameterDescriptions.Where(d => d.HasDefault))
			{
				copy.data.Parameters.GetParameter(data.Description, description.Name);
			}
			copy.data.Children.AddRange(data.Children);
			copy.data.LeftTeachPoints.AddRange(data.LeftTeachPoints);
			copy.data.RightTeachPoints.AddRange(data.RightTeachPoints);
			copy.data.OriginalValues = copy.data.Parameters.Parameters.ToDictionary(p => p.Name, p => p.Value);
			copy.data.OriginalLeftTeachPoints = data.LeftTeachPoints.ToList();
			copy.data.OriginalRightTeachPoints = data.RightTeachPoints.ToList();
			return copy;
		}

		/// <summary>
		/// Creates an update copy (see <see cref="CreateUpdateObject()"/>) that carries a new name for the object.
		/// </summary>
		public IMachineObjectData CreateUpdateObject(string name)
		{
			var copy = (MachineObjectData)CreateUpdateObject();
			copy.data.Name = name;
			return copy;
		}

		/// <summary>
		/// What was changed on an update copy (the parameters whose value differs from the remembered one, the teach
		/// points if changed), as an object to send to the robot; the object itself if it is no update copy.
		/// </summary>
		internal IMachineObjectData GetChanges()
		{
			if (data.OriginalValues == null || data.Description == null)
			{
				return this;
			}
			object original;
			return new MachineObjectData(data.Description, data.ObjectId, data.Name,
				Parameters.Where(p => !(data.OriginalValues.TryGetValue(p.Name, out original) && Equals(original, p.Value))), data.Children,
				data.LeftTeachPoints.SequenceEqual(data.OriginalLeftTeachPoints) ? null : data.LeftTeachPoints,
				data.RightTeachPoints.SequenceEqual(data.OriginalRightTeachPoints) ? null : data.RightTeachPoints, data.Parent);
		}

		public bool IsSet(string parameterName)
		{
			return data.Parameters.IsSet(data.Description, parameterName);
		}

		#endregion

		/// <summary>
		/// Applies the changes carried by an update object (see <see cref="CreateUpdateObject"/>) to this object.
		/// For an update object only the parameters and teach points changed on it are applied; any other object
		/// applies all of its parameters and its teach points that are not empty.
		/// </summary>
		internal void ApplyUpdates(IMachineObjectData update)
		{
			if (update == null)
			{
				throw new ArgumentNullException("update");
			}
			var source = update as MachineObjectData;
			var originalValues = source != null ? source.data.OriginalValues : null;
			foreach (var parameter in update.Parameters.Where(p => p.ParameterDescription != null))
			{
				object originalValue;
				if (originalValues != null && originalValues.TryGetValue(parameter.Name, out originalValue) && Equals(originalValue, parameter.Value))
				{
					continue;
				}
				data.Parameters.SetValue(data.Description, parameter.Name, parameter.Value);
			}
			ApplyTeachPoints(RobotResources.Left, update.GetTeachPoints(RobotResources.Left).ToList(), source != null ? source.data.OriginalLeftTeachPoints : null);
			ApplyTeachPoints(RobotResources.Right, update.GetTeachPoints(RobotResources.Right).ToList(), source != null ? source.data.OriginalRightTeachPoints : null);
		}

		private void ApplyTeachPoints(RobotResources robotArm, List<Vector> teachPoints, List<Vector> originalTeachPoints)
		{
			bool changed = originalTeachPoints != null ? !teachPoints.SequenceEqual(originalTeachPoints) : teachPoints.Count > 0;
			if (changed)
			{
				SetTeachPoints(robotArm, teachPoints);
			}
		}

		/// <summary>
		/// Attaches the description to an object read from XML without one. The first initializing object must be
		/// the <see cref="IMachineObjectDescriptionData"/> of the object.
		/// </summary>
		void IPartialSerialized.CompleteDeserialization(object[] initializingObjects)
		{
			if (initializingObjects == null || initializingObjects.Length < 1 || !(initializingObjects[0] is IMachineObjectDescriptionData))
			{
				throw new ArgumentException("MachineObjectDescription object not specified");
			}
			data.Description = (IMachineObjectDescriptionData)initializingObjects[0];
			data.Parameters.CompleteDeserialization(data.Description);
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", data.Name, DescriptionName);
		}

		#region IParameterContainer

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
		/// Reads the object from its XML element (the element the reader stands on, which is consumed). If the
		/// element carries the description, the parameters are complete; otherwise the description has to be
		/// attached later through <see cref="IPartialSerialized.CompleteDeserialization"/>.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			var element = DataObjectXml.ReadElement(reader);
			data.DescriptionName = (string)element.Attribute("descriptionName");
			var objectId = (string)element.Attribute("objectId");
			data.ObjectId = objectId != null ? new Guid(objectId) : Guid.Empty;
			data.Name = (string)element.Attribute("name");
			var state = (string)element.Attribute("state");
			data.State = state != null ? (DataObjectState)Enum.Parse(typeof(DataObjectState), state) : DataObjectState.Ok;

			data.Description = null;
			var descriptionElement = element.Element(DataObjectXml.Name("Description"));
			if (descriptionElement != null)
			{
				var description = new MachineObjectDescriptionData();
				using (var descriptionReader = DataObjectXml.CreateReader(descriptionElement))
				{
					description.ReadXml(descriptionReader);
				}
				data.Description = description;
			}

			var parentElement = element.Element(DataObjectXml.Name("Parent"));
			data.Parent = parentElement != null && parentElement.HasElements ? DataObjectXml.ReadReference(parentElement.Elements().First()) : null;

			data.Parameters = new ParameterStore();
			DataObjectXml.ReadParameters(element.Element(DataObjectXml.Name("Parameters")), data.Parameters);

			data.Children.Clear();
			var childrenElement = element.Element(DataObjectXml.Name("Children"));
			if (childrenElement != null)
			{
				data.Children.AddRange(childrenElement.Elements().Select(DataObjectXml.ReadReference));
			}

			data.LeftTeachPoints.Clear();
			data.RightTeachPoints.Clear();
			foreach (var teachPointsElement in element.Elements(DataObjectXml.Name("TeachPoints")))
			{
				var teachPoints = (string)teachPointsElement.Attribute("arm") == "Right" ? data.RightTeachPoints : data.LeftTeachPoints;
				teachPoints.AddRange(teachPointsElement.Elements().Select(DataObjectXml.ReadVector));
			}

			if (data.Description != null)
			{
				data.Parameters.CompleteDeserialization(data.Description);
			}
		}

		/// <summary>
		/// Writes the object, with its description, into the current element.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("descriptionName", DescriptionName);
			writer.WriteAttributeString("objectId", data.ObjectId.ToString());
			if (data.Name != null)
			{
				writer.WriteAttributeString("name", data.Name);
			}
			writer.WriteAttributeString("state", data.State.ToString());
			var description = data.Description as IXmlSerializable;
			if (description != null)
			{
				DataObjectXml.WriteElement(writer, "Description", () => description.WriteXml(writer));
			}
			if (data.Parent != null)
			{
				DataObjectXml.WriteElement(writer, "Parent", () => DataObjectXml.WriteReference(writer, data.Parent));
			}
			DataObjectXml.WriteParameters(writer, Parameters);
			DataObjectXml.WriteElement(writer, "Children", () =>
			{
				foreach (var child in data.Children)
				{
					DataObjectXml.WriteReference(writer, child);
				}
			});
			WriteTeachPoints(writer, "Left", data.LeftTeachPoints);
			WriteTeachPoints(writer, "Right", data.RightTeachPoints);
		}

		private static void WriteTeachPoints(XmlWriter writer, string arm, List<Vector> teachPoints)
		{
			if (teachPoints.Count == 0)
			{
				return;
			}
			DataObjectXml.WriteElement(writer, "TeachPoints", () =>
			{
				writer.WriteAttributeString("arm", arm);
				foreach (var teachPoint in teachPoints)
				{
					Vector.ToXml(writer, teachPoint, DataObjectXml.Namespace);
				}
			});
		}

		#endregion
	}
}
