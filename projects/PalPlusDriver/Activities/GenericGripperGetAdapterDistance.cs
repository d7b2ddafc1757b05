using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Type safe activity
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GenericGripperGetAdapterDistance")]
	public class GenericGripperGetAdapterDistance : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public GenericGripperGetAdapterDistance(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal GenericGripperGetAdapterDistance(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public GenericGripperGetAdapterDistance()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "GenericGripperGetAdapterDistance"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(GenericGripperGetAdapterDistance).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
        #endregion

    }
}
