namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Resumes a set of stirrers, e.g. if they have been paused to allow different operations.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "ResumeStirrer")]
	public class ResumeStirrer : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type ResumeStirrer and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public ResumeStirrer(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type ResumeStirrer and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the ResumeStirrer.
		/// </param>
		internal ResumeStirrer(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type ResumeStirrer.
		/// </summary>
		public ResumeStirrer() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Must equal the attribute name on ResumeStirrer; the two are not linked by the
			// compiler.
			get { return "ResumeStirrer"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Only attributes declared directly on ResumeStirrer count; with none, indexing
				// throws.
				object[] objAttrs = typeof(ResumeStirrer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
				return objAttrs[0] as DriverModelObjectAttribute;
			}
		}

		#endregion

		#region Parameters

		/// <summary>
		/// Gets or sets the value of "Stirrer" parameter.
		/// </summary>
		public IModuleReference Stirrer
		{
			get 
			{
				IModuleReference value;
				// An unset Stirrer yields null rather than an exception.
				return TryGetValue(ParameterNames.Stirrer, out value) ? value : null;                 
			}
			// Uses the shared name constant, so a rename in ParameterNames changes getter and
			// setter together.
			set { this[ParameterNames.Stirrer] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "Stirrer" parameter.
		/// </summary>
		public IParameterDefinition Stirrer_Definition
		{
			// The name must exist in the driver definition for this lookup to find it.
			get { return this.Definition.GetParameterDefinition(ParameterNames.Stirrer); }
		}
		/// <summary>
		/// A collection containing the names of the parameters declared by the driver definition file.
		/// </summary>
		public class ParameterNames
		{
			/// <summary>
			/// Gets the "Stirrer" parameter name.
			/// </summary>
			public const string Stirrer = "Stirrer"; 
		}
		#endregion
	}
}
