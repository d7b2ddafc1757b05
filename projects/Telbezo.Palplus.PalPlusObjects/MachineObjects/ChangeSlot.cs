/*
 * Typed wrapper around a machine-object record for one slot of a change station, built internally
 * from existing MachineObjectData. It exposes an integer slot index plus one docking position per
 * head, and each getter returns a new accessor keyed by the property's own name.
 */
using System.Reflection;
using System.Linq.Expressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "ChangeSlotDescription")]
	public class ChangeSlot: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.IParkSlot {
		public const string TypeName = "ChangeSlotDescription";
		internal ChangeSlot(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		public ChangeSlot CreateUpdateObject() 
		{ 
			return base.CreateUpdateObject().ToModelObject<ChangeSlot>(); 
		}
		
		private static ModelObjectAttribute Metadata { get { return typeof(ChangeSlot).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		public ParameterAccessor<int> ChangeSlotIndex { get { return new ParameterAccessor<int>(this, "ChangeSlotIndex"); } }
		/// <summary>
		/// The left and right heads each keep their own Vector, so a slot can be taught separately
		/// for either head.
		/// </summary>
		public ParameterAccessor<Vector> DockingPositionLeftHead { get { return new ParameterAccessor<Vector>(this, "DockingPositionLeftHead"); } }
		public ParameterAccessor<Vector> DockingPositionRightHead { get { return new ParameterAccessor<Vector>(this, "DockingPositionRightHead"); } }
	}
}
