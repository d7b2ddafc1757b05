namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Hold gripped cap above e.g. a vial plate, while the capped sample e.g. vial is held by a barcode reader or stirrer. Use in combination with ReGrip activity.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "LeaveDeCapper")]
	public class LeaveDeCapper : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type LeaveDeCapper and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public LeaveDeCapper(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type LeaveDeCapper and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the LeaveDeCapper.
		/// </param>
		internal LeaveDeCapper(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type LeaveDeCapper.
		/// </summary>
		public LeaveDeCapper() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Must stay identical to the attribute name on this class, since the two strings are
			// maintained separately.
			get { return "LeaveDeCapper"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// The attribute is read from this exact type only, not from base types; if it is
				// missing, the index below throws.
				object[] objAttrs = typeof(LeaveDeCapper).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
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
				// An absent Target yields null, the same result as an explicit null.
				return TryGetValue(ParameterNames.Target, out value) ? value : null;                 
			}
			// The name comes from the shared constant so that getter and setter always use the
			// same key.
			set { this[ParameterNames.Target] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "Target" parameter.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			// Looked up by the same constant the getter and setter use, so all three stay tied to
			// one name.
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
