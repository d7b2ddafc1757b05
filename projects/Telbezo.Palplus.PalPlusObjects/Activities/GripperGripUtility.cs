/*
 * Typed view of an activity with one parameter, a reference to the containing utility object.
 * TypeName is read from the class's ModelObject attribute by reflection.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "GripperGripUtility")]
	public class GripperGripUtility : ActivityData
	{
		internal GripperGripUtility(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public GripperGripUtility()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(GripperGripUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Containing utility object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The key is lowercase "machineObject", not the property name "MachineObject". The two
			// must be kept apart when renaming.
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
