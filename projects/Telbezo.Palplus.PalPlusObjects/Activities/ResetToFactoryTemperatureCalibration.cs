/*
 * Typed view of an activity with one parameter, a machine object reference named Target. TypeName
 * comes from the class's ModelObject attribute, read by reflection on each call.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities 
{
	[ModelObject(ModelObjectType.Activity, "ResetToFactoryTemperatureCalibration")]
	public class ResetToFactoryTemperatureCalibration : ActivityData 
	{
		internal ResetToFactoryTemperatureCalibration(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ResetToFactoryTemperatureCalibration()
			: base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(ResetToFactoryTemperatureCalibration).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Target
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			// Each get creates a new accessor for the key "Target" on this instance, so no value
			// is held in the property itself.
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
	}
}
