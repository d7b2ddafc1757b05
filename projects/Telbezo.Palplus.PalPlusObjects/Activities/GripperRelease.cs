/*
 * Typed view of an activity that carries no parameters of its own. The class supplies only its two
 * constructors and TypeName, which is read from its ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "GripperRelease")]
	public class GripperRelease : ActivityData
	{
		internal GripperRelease(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public GripperRelease()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(GripperRelease).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}
	}
}
