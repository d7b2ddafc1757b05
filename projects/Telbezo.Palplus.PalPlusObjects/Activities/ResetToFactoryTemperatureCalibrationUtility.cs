using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Resets Calibration of Temperature to factory values.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ResetToFactoryTemperatureCalibrationUtility")]
	public class ResetToFactoryTemperatureCalibrationUtility : ActivityData
	{
		internal ResetToFactoryTemperatureCalibrationUtility(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ResetToFactoryTemperatureCalibrationUtility()
		{
		}

		/// <summary>
		/// Class type name
		/// </summary>
		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reads the attribute by reflection on every call; element [0] must exist.
				return typeof(ResetToFactoryTemperatureCalibrationUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The object to calibrate the temperature on
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The key "machineObject" is lowercase; it must match the registered parameter name.
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
