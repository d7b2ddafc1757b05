/*
 * Typed view of an activity with a single double parameter, Volume. TypeName is read from the
 * class's ModelObject attribute through reflection.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "StopPurgeSyringe")]
	public class StopPurgeSyringe : ActivityData
	{
		internal StopPurgeSyringe(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public StopPurgeSyringe()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(StopPurgeSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Volume to aspirate
		/// </summary>
		public ParameterAccessor<double> Volume
		{
			// The volume is a double with no range checked here, and each get returns a new
			// accessor bound to the key "Volume".
			get { return new ParameterAccessor<double>(this, "Volume"); }
		}
	}
}
