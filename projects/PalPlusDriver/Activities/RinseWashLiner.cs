namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using System;

	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Aspirate liner and flush it with suitable solvent to prepare feasible column performance.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "RinseWashLiner")]
	public class RinseWashLiner : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type RinseWashLiner and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public RinseWashLiner(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type RinseWashLiner and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the RinseWashLiner.
		/// </param>
		internal RinseWashLiner(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type RinseWashLiner.
		/// </summary>
		public RinseWashLiner() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Kept equal by hand to the name in the attribute above; a change here alone breaks
			// the match with the driver definition.
			get { return "RinseWashLiner"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// The false argument excludes inherited attributes; without the attribute on this
				// exact type, indexing element zero throws.
				object[] objAttrs = typeof(RinseWashLiner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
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
				// Returns null when the parameter is absent instead of throwing.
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
		/// Gets or sets the value of "Cycles" parameter.
		/// </summary>
		public Nullable<int> Cycles
		{
			get 
			{
				int value;
				// The cast to Nullable<int> is needed so both branches of the conditional share
				// one type; when Cycles is unset the getter yields null, not zero.
				return TryGetValue(ParameterNames.Cycles, out value) ? value : (Nullable<int>)null;                 
			}
			// Assigning null stores null under the key through the base indexer; it does not write
			// a zero count.
			set { this[ParameterNames.Cycles] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "Cycles" parameter.
		/// </summary>
		public IParameterDefinition Cycles_Definition
		{
			// Resolved by name against the driver definition, so the constant in ParameterNames
			// must match the declared name.
			get { return this.Definition.GetParameterDefinition(ParameterNames.Cycles); }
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
			/// Gets the "Cycles" parameter name.
			/// </summary>
			public const string Cycles = "Cycles"; 
		}
		#endregion
	}
}
