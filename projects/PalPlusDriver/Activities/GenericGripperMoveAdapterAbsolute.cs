namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// GenericGripperMoveAdapterAbsolute absolute
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GenericGripperMoveAdapterAbsolute")]
	public class GenericGripperMoveAdapterAbsolute : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type GenericGripperMoveAdapterAbsolute and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public GenericGripperMoveAdapterAbsolute(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type GenericGripperMoveAdapterAbsolute and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the GenericGripperMoveAdapterAbsolute.
		/// </param>
		internal GenericGripperMoveAdapterAbsolute(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type GenericGripperMoveAdapterAbsolute.
		/// </summary>
		public GenericGripperMoveAdapterAbsolute() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Duplicates the attribute argument; the two literals must be changed together.
			get { return "GenericGripperMoveAdapterAbsolute"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Non-inherited lookup; a subclass without its own attribute would make element
				// zero fail.
				object[] objAttrs = typeof(GenericGripperMoveAdapterAbsolute).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
				return objAttrs[0] as DriverModelObjectAttribute;
			}
		}

		#endregion

		#region Parameters

		/// <summary>
		/// Gets or sets the value of "AbsDistance" parameter.
		/// </summary>
		public Quantity AbsDistance
		{
			get 
			{
				Quantity value;
				// Returns null when AbsDistance is unset; the caller has to handle null before
				// using it as a Quantity.
				return TryGetValue(ParameterNames.AbsDistance, out value) ? value : null;                 
			}
			// The value is stored as given under the AbsDistance key; no unit or range check is
			// done in this class.
			set { this[ParameterNames.AbsDistance] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "AbsDistance" parameter.
		/// </summary>
		public IParameterDefinition AbsDistance_Definition
		{
			// Whatever range or unit rules AbsDistance has come from this definition, not from the
			// property.
			get { return this.Definition.GetParameterDefinition(ParameterNames.AbsDistance); }
		}
		/// <summary>
		/// A collection containing the names of the parameters declared by the driver definition file.
		/// </summary>
		public class ParameterNames
		{
			/// <summary>
			/// Gets the "AbsDistance" parameter name.
			/// </summary>
			public const string AbsDistance = "AbsDistance"; 
		}
		#endregion
	}
}
