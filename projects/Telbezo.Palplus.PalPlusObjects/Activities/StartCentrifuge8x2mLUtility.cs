/*
 * Typed view of an activity with three parameters: a speed and a time, both doubles, and a
 * reference to the containing utility object. Each property returns a new ParameterAccessor, and
 * TypeName comes from the ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities 
{
	[ModelObject(ModelObjectType.Activity, "StartCentrifuge8x2mLUtility")]
	public class StartCentrifuge8x2mLUtility : ActivityData 
	{
		internal StartCentrifuge8x2mLUtility(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public StartCentrifuge8x2mLUtility()
			: base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(StartCentrifuge8x2mLUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Speed and Time are doubles, and this class sets no unit or range for either.
		/// </summary>
		public ParameterAccessor<double> Speed
		{
			get { return new ParameterAccessor<double>(this, "Speed"); }
		}

		public ParameterAccessor<double> Time
		{
			get { return new ParameterAccessor<double>(this, "Time"); }
		}

		/// <summary>
		/// Containing utility object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The stored key is lowercase "machineObject", which differs from the property name.
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
