/*
 * Declares the LowerNeedleGuide activity type with the driver attribute. It adds no parameters,
 * only the three constructors forwarding to Activity and the type name.
 */
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "LowerNeedleGuide")]
	public class LowerNeedleGuide : Activity
	{
		public LowerNeedleGuide(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal LowerNeedleGuide(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public LowerNeedleGuide()
		{
		}

		public static string TypeName { get { return "LowerNeedleGuide"; } }
		/// <summary>
		/// Takes element 0 of the non-inherited attribute array, so it depends on the attribute
		/// above.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(LowerNeedleGuide).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
	}
}
