namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using System;

	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Releases the target Object
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "ReleaseObject")]
	public class ReleaseObject : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type ReleaseObject and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public ReleaseObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type ReleaseObject and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the ReleaseObject.
		/// </param>
		internal ReleaseObject(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type ReleaseObject.
		/// </summary>
		public ReleaseObject() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Kept equal to the attribute name on ReleaseObject by hand.
			get { return "ReleaseObject"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Non-inherited lookup; removing the attribute makes indexing element zero throw.
				object[] objAttrs = typeof(ReleaseObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
				return objAttrs[0] as DriverModelObjectAttribute;
			}
		}

		#endregion

		#region Parameters


		#endregion
	}
}
