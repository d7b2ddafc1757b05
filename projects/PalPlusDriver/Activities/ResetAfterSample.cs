/*
 * Declares the ResetAfterSample activity type with the driver attribute. It has no parameters of
 * its own: only forwarding constructors, the type name and the attribute lookup.
 */
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "ResetAfterSample")]
	public class ResetAfterSample : Activity
	{
		public ResetAfterSample(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal ResetAfterSample(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ResetAfterSample()
		{
		}

		public static string TypeName { get { return "ResetAfterSample"; } }
		/// <summary>
		/// Indexing element 0 throws if the DriverModelObjectAttribute is removed from this class.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(ResetAfterSample).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
	}
}
