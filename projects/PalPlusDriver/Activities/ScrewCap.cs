namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using System;

	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Screws cap
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "ScrewCap")]
	public class ScrewCap : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type ScrewCap and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public ScrewCap(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type ScrewCap and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the ScrewCap.
		/// </param>
		internal ScrewCap(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type ScrewCap.
		/// </summary>
		public ScrewCap() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Must match the attribute name on ScrewCap.
			get { return "ScrewCap"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Reads only attributes declared directly on ScrewCap; with none, element zero
				// throws.
				object[] objAttrs = typeof(ScrewCap).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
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
				// Returns null when Target is unset.
				return TryGetValue(ParameterNames.Target, out value) ? value : null;                 
			}
			set { this[ParameterNames.Target] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "Target" parameter.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.Target); }
		}

		/// <summary>
		/// Gets or sets the value of "HeightCheck" parameter.
		/// </summary>
		public Nullable<bool> HeightCheck
		{
			get 
			{
				bool value;
                            // Null means HeightCheck was never set, which is distinct from false.
                            return TryGetValue(ParameterNames.HeightCheck, out value) ? value : (Nullable<bool>)null;                 
			}
			// Storing null here records "unset", not "check disabled".
			set { this[ParameterNames.HeightCheck] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "HeightCheck" parameter.
		/// </summary>
		public IParameterDefinition HeightCheck_Definition
		{
			// Any default for HeightCheck comes from the driver definition, not from this
			// property.
			get { return this.Definition.GetParameterDefinition(ParameterNames.HeightCheck); }
		}

		/// <summary>
		/// Gets or sets the value of "HeightCheckMaxDeviation" parameter.
		/// </summary>
		public Quantity HeightCheckMaxDeviation
		{
			get 
			{
				Quantity value;
				// Returns null when no deviation is stored. It is a separate parameter from
				// HeightCheck, and this class does not tie the two together.
				return TryGetValue(ParameterNames.HeightCheckMaxDeviation, out value) ? value : null;                 
			}
			// The value is stored as given; no sign or unit check is done here.
			set { this[ParameterNames.HeightCheckMaxDeviation] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "HeightCheckMaxDeviation" parameter.
		/// </summary>
		public IParameterDefinition HeightCheckMaxDeviation_Definition
		{
			// Resolved through the shared constant, so it must match the name the driver declares.
			get { return this.Definition.GetParameterDefinition(ParameterNames.HeightCheckMaxDeviation); }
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
			/// <summary>
			/// Gets the "HeightCheck" parameter name.
			/// </summary>
			public const string HeightCheck = "HeightCheck"; 
			/// <summary>
			/// Gets the "HeightCheckMaxDeviation" parameter name.
			/// </summary>
			public const string HeightCheckMaxDeviation = "HeightCheckMaxDeviation"; 
		}
		#endregion
	}
}
