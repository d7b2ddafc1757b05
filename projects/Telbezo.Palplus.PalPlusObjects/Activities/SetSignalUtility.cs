/*
 * Typed view of an activity whose only parameter is a reference to the containing utility object.
 * TypeName is read from the class's ModelObject attribute through reflection.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities 
{
	[ModelObject(ModelObjectType.Activity, "SetSignalUtility")]
	public class SetSignalUtility : ActivityData 
	{
		internal SetSignalUtility(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public SetSignalUtility()
			: base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(SetSignalUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Containing utility object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The key is "machineObject" in lowercase, not the property name. Keep it unchanged
			// when renaming the property.
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
