namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Get current temperatures of the given centrifuge
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GetCentrifugeRotorTemperature")]
	public class GetCentrifugeRotorTemperature : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type GetCentrifugeRotorTemperature and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public GetCentrifugeRotorTemperature(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type GetCentrifugeRotorTemperature and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the GetCentrifugeRotorTemperature.
		/// </param>
		internal GetCentrifugeRotorTemperature(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type GetCentrifugeRotorTemperature.
		/// </summary>
		public GetCentrifugeRotorTemperature() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Must match the attribute name on GetCentrifugeRotorTemperature; the two literals are
			// kept in step by hand.
			get { return "GetCentrifugeRotorTemperature"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Only this type's own attribute is read; if it is missing, element zero throws.
				object[] objAttrs = typeof(GetCentrifugeRotorTemperature).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
				return objAttrs[0] as DriverModelObjectAttribute;
			}
		}

		#endregion

		#region Parameters

		/// <summary>
		/// Gets or sets the value of "Target" parameter.
		/// </summary>
		public IModuleReference Target
		{
			get 
			{
				IModuleReference value;
				// An unset Target gives null rather than an exception.
				return TryGetValue(ParameterNames.Target, out value) ? value : null;                 
			}
			// Written through the base indexer under the shared Target key.
			set { this[ParameterNames.Target] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "Target" parameter.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			// The definition is found by name, so it depends on the Target constant.
			get { return this.Definition.GetParameterDefinition(ParameterNames.Target); }
		}
		/// <summary>
		/// A collection containing the names of the parameters declared by the driver definition file.
		/// </summary>
		public class ParameterNames
		{
			/// <summary>
			/// Gets the "Target" parameter name.
			/// </summary>
			public const string Target = "Target"; 
		}
		#endregion
	}
}
