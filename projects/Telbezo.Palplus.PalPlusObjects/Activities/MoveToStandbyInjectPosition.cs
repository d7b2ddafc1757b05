/*
 * Typed view of an activity whose only parameter is a machine object reference, exposed as
 * MachineObject. TypeName is read from the class's ModelObject attribute by reflection.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities 
{
	[ModelObject(ModelObjectType.Activity, "MoveToStandbyInjectPosition")]
	public class MoveToStandbyInjectPosition : ActivityData 
	{
		internal MoveToStandbyInjectPosition(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public MoveToStandbyInjectPosition()
			: base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(MoveToStandbyInjectPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Containing utility object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The stored key is "machineObject" with a lowercase m, which differs from the
			// property name.
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
