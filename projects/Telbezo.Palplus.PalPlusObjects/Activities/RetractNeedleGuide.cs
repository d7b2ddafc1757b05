using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Registered as "RetractNeedleGuide"; this name is how stored activities find this class.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "RetractNeedleGuide")]
	public class RetractNeedleGuide : ActivityData
	{
		internal RetractNeedleGuide(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public RetractNeedleGuide()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection lookup on every access; [0] throws if the attribute is missing.
			get { return ((ModelObjectAttribute[])typeof(RetractNeedleGuide).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Distance to move needle tip of needle guide vertically up off the top of a stacked needle guide
		/// </summary>
		public ParameterAccessor<double> Distance
		{
			// Measured vertically, upward from the top of the needle guide stack.
			get { return new ParameterAccessor<double>(this, "Distance"); }
		}
	}
}
