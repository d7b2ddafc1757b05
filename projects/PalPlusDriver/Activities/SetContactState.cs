namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using System;

	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Set contact sensing on or off
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "SetContactState")]
	public class SetContactState : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type SetContactState and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public SetContactState(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type SetContactState and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the SetContactState.
		/// </param>
		internal SetContactState(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type SetContactState.
		/// </summary>
		public SetContactState() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Must stay identical to the attribute name on SetContactState.
			get { return "SetContactState"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Lookup excludes inherited attributes; a missing attribute makes element zero
				// throw.
				object[] objAttrs = typeof(SetContactState).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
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
				// Returns null when Target has not been set.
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
		/// Gets or sets the value of "State" parameter.
		/// </summary>
		public Nullable<bool> State
		{
			get 
			{
				bool value;
                            // Three states are possible: true, false, or null when unset. Null
                            // does not mean off, so callers must not treat it as false.
                            return TryGetValue(ParameterNames.State, out value) ? value : (Nullable<bool>)null;                 
			}
			// A null value is stored under the key as given; it does not switch contact sensing
			// off.
			set { this[ParameterNames.State] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "State" parameter.
		/// </summary>
		public IParameterDefinition State_Definition
		{
			// Any default for State comes from this definition, not from the property.
			get { return this.Definition.GetParameterDefinition(ParameterNames.State); }
		}

		/// <summary>
		/// Gets or sets the value of "Offset" parameter.
		/// </summary>
		public EuclideanVector Offset
		{
			get 
			{
				EuclideanVector value;
				// Returns null when no Offset is stored; callers must check for it before reading
				// its components.
				return TryGetValue(ParameterNames.Offset, out value) ? value : null;                 
			}
			// The vector is stored under the Offset key as given, with no bounds check in this
			// class.
			set { this[ParameterNames.Offset] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "Offset" parameter.
		/// </summary>
		public IParameterDefinition Offset_Definition
		{
			// Looked up by the Offset constant, so it must match the name declared by the driver.
			get { return this.Definition.GetParameterDefinition(ParameterNames.Offset); }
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
			/// Gets the "State" parameter name.
			/// </summary>
			public const string State = "State"; 
			/// <summary>
			/// Gets the "Offset" parameter name.
			/// </summary>
			public const string Offset = "Offset"; 
		}
		#endregion
	}
}
