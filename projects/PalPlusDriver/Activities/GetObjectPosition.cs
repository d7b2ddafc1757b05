namespace Telbezo.Palplus.Integration.Driver.Activities {
	using System;
	using Telbezo.Palplus.PalPlusApi; //ActivityData
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities; //Activity
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions; //DriverModelObjectAttribute
	using Telbezo.Palplus.Integration.Driver.Direct; //IDirectExecutionSession

	/// <summary>
	/// Gets a soft coordinate position of a module relative to a soft coordinate system.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "GetObjectPosition")]
	public class GetObjectPosition : Activity
	{
		/// <summary>
		/// Constructor for the GetObjectPosition Activity
		/// </summary>
		/// <param name="directExecutionSession">An IDirectExecutionSession for the Driver on which this activity shall be performed</param>
		public GetObjectPosition(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObject">The underlying activity data</param>
		internal GetObjectPosition(ActivityData dataObject)
			: base(dataObject)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public GetObjectPosition()
			: base() { }


		#region Static Members
		/// <summary>
		/// The name of the type 'GetObjectPosition'.
		/// </summary>
		public static string TypeName { get { return "GetObjectPosition"; } }

		/// <summary>
		/// The metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return (typeof(GetObjectPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); } }
		#endregion

		#region  Parameters
		/// <summary>
		/// Gets or sets the parameter 'Target'.
		/// <param name="Target">
		/// The module whose position shall be determined.
		/// </param>
		/// </summary>
		public IModuleReference Target
		{
			get
			{
				IModuleReference result;
				// A null Target means no module was chosen for the position query.
				return TryGetValue<IModuleReference>("Target", out result) ? result : default(IModuleReference);
			}
			set
			{
				this["Target"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Target'.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Target"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'Index'.
		/// <param name="Index">
		/// The index of the coordinate system for the target position query (Values -1 to 2)
		/// </param>
		/// </summary>
		public int? Index
		{
			get
			{
				int result;
				// Index is documented as ranging from -1 to 2. The setter does not check this, so
				// out-of-range values reach the driver unchanged.
				return TryGetValue<int>("Index", out result) ? result : default(int?);
			}
			set
			{
				// Null stores an unset Index. Any int is accepted here, including values outside
				// -1 to 2.
				this["Index"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'Index'.
		/// </summary>
		public IParameterDefinition Index_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Index"); }
		}

		/// <summary>
		/// Gets or sets the parameter 'ChildTarget'.
		/// <param name="ChildTarget">
		/// A child of the target for which the position to the VCS reference shall be determined.
		/// </param>
		/// </summary>
		public IModuleReference ChildTarget
		{
			get
			{
				IModuleReference result;
				// ChildTarget is optional. An unset value reads back as null.
				return TryGetValue<IModuleReference>("ChildTarget", out result) ? result : default(IModuleReference);
			}
			set
			{
				this["ChildTarget"] = value;
			}
		}

		/// <summary>
		/// Definition of the parameter 'ChildTarget'.
		/// </summary>
		public IParameterDefinition ChildTarget_Definition
		{
			get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("ChildTarget"); }
		}
		#endregion
	}
}
