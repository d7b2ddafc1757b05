namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using System;

	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Action that when invoked by the core device starts the bubble detection on the target peristaltic pump.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "StartBubbleDetector")]
	public class StartBubbleDetector : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type StartBubbleDetector and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public StartBubbleDetector(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type StartBubbleDetector and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the StartBubbleDetector.
		/// </param>
		internal StartBubbleDetector(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type StartBubbleDetector.
		/// </summary>
		public StartBubbleDetector() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Must match the name in the DriverModelObjectAttribute on this class; the two are
			// kept as separate literals, so renaming one without the other leaves them out of
			// step.
			get { return "StartBubbleDetector"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// The lookup ignores inherited attributes, so this class must carry the attribute
				// itself. If it is removed, objAttrs is empty and indexing it throws
				// IndexOutOfRangeException.
				object[] objAttrs = typeof(StartBubbleDetector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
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
				// An unset parameter reads back as null rather than throwing, so callers cannot
				// tell "never set" from "set to null".
				return TryGetValue(ParameterNames.Target, out value) ? value : null;                 
			}
			// Goes through the base indexer, so any check or conversion the base applies also runs
			// here.
			set { this[ParameterNames.Target] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "Target" parameter.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			// The definition comes from the driver definition, so it depends on
			// ParameterNames.Target matching the declared name exactly.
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
