/*
 * Typed view of an activity with no parameters. The class supplies its constructors and TypeName,
 * which is read from its ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "StartTemperatureControl")]
	public class StartTemperatureControl : ActivityData
	{
		internal StartTemperatureControl(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public StartTemperatureControl()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Only the attribute on this class counts. Without it, [0] throws.
			get { return ((ModelObjectAttribute[])typeof(StartTemperatureControl).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}
	}
}
