using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// 
	///   <para>Standard PalPlus device template for all systems based on EtherCAT and the PalBus system architecture with a ConfiguratorEthernet.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "PalbusMasterEthernetDescription")]
	public class PalbusMasterEthernet : MachineObjectData, IPalBusMaster, IPalBusObject, IReferencePoint, IBeeper, IComposite
	{
		/// <summary>
		/// Machine object type name
		/// </summary>
		public const string TypeName = "PalbusMasterEthernetDescription";

		/// <summary>
		/// Wraps an existing data object; the wrapper holds no state of its own beyond it, so every
		/// accessor reads and writes through to that object.
		/// </summary>
		internal PalbusMasterEthernet(MachineObjectData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Create a copy of this Object.
		///             This should be used when changing the machine configuration
		/// </summary>
		public new PalbusMasterEthernet CreateUpdateObject()
		{
			// Converts the base copy back to this wrapper type so callers keep the typed accessors
			// when editing the machine configuration.
			return base.CreateUpdateObject().ToModelObject<PalbusMasterEthernet>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reads the ModelObject attribute declared on this class; indexing [0] throws if
				// the attribute is removed, so the attribute must stay on the class.
				return typeof(PalbusMasterEthernet).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Device write map ID.
		/// </summary>
		public ParameterAccessor<int> DeviceWriteMapId
		{
			// Each get builds a new accessor bound to the parameter name; the string must match
			// the registered parameter name exactly or the lookup fails.
			get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
		}

		/// <summary>
		/// Device error.
		/// </summary>
		public ParameterAccessor<int> DeviceError
		{
			get { return new ParameterAccessor<int>(this, "DeviceError"); }
		}

		/// <summary>
		/// Device state.
		/// </summary>
		public ParameterAccessor<int> DeviceState
		{
			get { return new ParameterAccessor<int>(this, "DeviceState"); }
		}

		/// <summary>
		/// The beep volume setting on the device
		/// </summary>
		public ParameterAccessor<int> BeepVolume
		{
			get { return new ParameterAccessor<int>(this, "BeepVolume"); }
		}

		/// <summary>
		/// If true, emits a beep before each device motion
		/// </summary>
		public ParameterAccessor<bool> BeepBeforeMove
		{
			get { return new ParameterAccessor<bool>(this, "BeepBeforeMove"); }
		}
		/// <summary>
		/// Id of an internally created reference point.
		/// </summary>
		public ParameterAccessor<int> ReferencePointId
		{
			// Used together with CreateReferencePointId, which decides whether this reference
			// point is created.
			get { return new ParameterAccessor<int>(this, "ReferencePointId"); }
		}
		/// <summary>
		/// Flag whether reference point will be created.
		/// </summary>
		public ParameterAccessor<bool> CreateReferencePointId
		{
			get { return new ParameterAccessor<bool>(this, "CreateReferencePointId"); }
		}
		/// <summary>
		/// The teaching reference
		/// </summary>
		public ParameterAccessor<Vector> TeachingReference
		{
			get { return new ParameterAccessor<Vector>(this, "TeachingReference"); }
		}
		/// <summary>
		/// The teaching reference - right arm
		/// </summary>
		public ParameterAccessor<Vector> TeachingReferenceRightArm
		{
			get { return new ParameterAccessor<Vector>(this, "TeachingReferenceRightArm"); }
		}
	}
}
