using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Calibrate diluter or adapter coupling clutch force
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "CalibrateCoupling")]
	public class CalibrateCoupling : ActivityData
	{
		/// <summary>
		/// Registers "CalibrateCoupling" under this exact type name.
		/// </summary>
		internal CalibrateCoupling(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public CalibrateCoupling()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Indexing [0] throws without the attribute.
			get { return ((ModelObjectAttribute[])typeof(CalibrateCoupling).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// if set to 0, calibrate NDL guide coupling.  If set to 1 calibrate Plunger coupling.
		/// </summary>
		public ParameterAccessor<int> CalibrationMode
		{
			// Only 0 (NDL guide) and 1 (plunger) are described. Other values have no documented
			// meaning here.
			get { return new ParameterAccessor<int>(this, "CalibrationMode"); }
		}
	}
}
