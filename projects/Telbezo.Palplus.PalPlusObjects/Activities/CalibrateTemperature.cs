using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Provides the possibility to calibrate the temperature on an object with a temperature controller.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "CalibrateTemperature")]
	public class CalibrateTemperature : ActivityData
	{
		/// <summary>
		/// The registered name is "CalibrateTemperature", while the file is named
		/// TemperatureUtilities; lookups go by the attribute name.
		/// </summary>
		internal CalibrateTemperature(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CalibrateTemperature()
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
				return typeof(CalibrateTemperature).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The object to perform the calibration on
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
		/// <summary>
		/// Nominal Temperature 1
		/// </summary>
		public ParameterAccessor<double> NominalTemperature1
		{
			// The two nominal and actual pairs give two calibration points, so both pairs are
			// needed for one calibration.
			get { return new ParameterAccessor<double>(this, "NominalTemperature1"); }
		}
		/// <summary>
		/// Actual Temperature 1
		/// </summary>
		public ParameterAccessor<double> ActualTemperature1
		{
			get { return new ParameterAccessor<double>(this, "ActualTemperature1"); }
		}
		/// <summary>
		/// Nominal Temperature 2
		/// </summary>
		public ParameterAccessor<double> NominalTemperature2
		{
			get { return new ParameterAccessor<double>(this, "NominalTemperature2"); }
		}
		/// <summary>
		/// Actual Temperature 2
		/// </summary>
		public ParameterAccessor<double> ActualTemperature2
		{
			get { return new ParameterAccessor<double>(this, "ActualTemperature2"); }
		}
	}
}
