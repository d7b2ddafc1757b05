using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>A maximum volume of volume of the syringe is used. The syringe is moved to the "HomeThree" position.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "PreFillSyringe")]
	public class PreFillSyringe : ActivityData
	{
		internal PreFillSyringe(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PreFillSyringe()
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
				// Element [0] is read without a check, so the attribute must exist.
				return typeof(PreFillSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The volume of the syringe that should be maximum. A value of 0 uses the maximum volume of the syringe. 
		/// </summary>
		public ParameterAccessor<double> Volume
		{
			// A value of 0 uses the syringe's maximum volume instead of a fixed amount.
			get { return new ParameterAccessor<double>(this, "Volume"); }
		}
	}
}
