using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region TransportVial (Activity)
	
	#region Metadata
	/// <summary>
	/// The attribute name must match TypeName for reflection-based lookup.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "TransportVial")]
	public class TransportVial : Implementation.Objects.Activities.Activity
	{
		/// <summary>
		///     Creates a new TransportVial instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public TransportVial(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new TransportVial instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal TransportVial(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor for callers that set parameters afterwards.
		/// </summary>
		public TransportVial() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "TransportVial";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(TransportVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
	#endregion
	
	#region Parameters
	#region Source
	/// <summary>
	/// 	Gets or sets the 'Source' parameter value of the activity.
	/// </summary>
	public IModuleReference Source
	{
		get
		{
			// Source and Destination are independent references; either reads as null when unset.
			if (TryGetValue("Source", out IModuleReference value))
				return value;
			return null;
		}
		set { this["Source"] = value; }
	}

	/// <summary>
	///     Gets the SourceDefinition definition.
	/// </summary>
	public IParameterDefinition Source_Definition => Definition.GetParameterDefinition("Source");
	#endregion
	
	#region Destination
	/// <summary>
	/// 	Gets or sets the 'Destination' parameter value of the activity.
	/// </summary>
	public IModuleReference Destination
	{
		get
		{
			if (TryGetValue("Destination", out IModuleReference value))
				return value;
			return null;
		}
		set { this["Destination"] = value; }
	}

	/// <summary>
	///     Gets the DestinationDefinition definition.
	/// </summary>
	public IParameterDefinition Destination_Definition => Definition.GetParameterDefinition("Destination");
	#endregion
	#region DestinationIndex
	/// <summary>
	/// 	Gets or sets the 'DestinationIndex' parameter value of the activity.
	/// </summary>
	public Int32? DestinationIndex
	{
		get
		{
			// Null means no index was stored, which is distinct from index zero.
			if (TryGetValue("DestinationIndex", out Int32 value))
				return value;
			return null;
		}
		set { this["DestinationIndex"] = value; }
	}

	/// <summary>
	///     Gets the DestinationIndexDefinition definition.
	/// </summary>
	public IParameterDefinition DestinationIndex_Definition => Definition.GetParameterDefinition("DestinationIndex");
	#endregion
	#region Home
	/// <summary>
	/// Undefined is 0, so an explicitly stored zero maps back to Undefined, while an unset Home
	/// reads as null.
	/// </summary>
	public enum HomeOptions
	{
		Undefined = 0,
		Source = 1,
		Destination = 2,
		Unchanged = 3
	}

	/// <summary>
	///     Gets or sets the 'Home' parameter value of the activity, using strongly typed enumerations (see also Home and Home_Options).
	/// </summary>
	public HomeOptions Home_Enum
	{
		// When Home is unset, ToString is empty and Enum.Parse throws; check Home for null before
		// reading Home_Enum.
		get { return (HomeOptions) Enum.Parse(typeof (HomeOptions), Home.ToString()); }
		// The setter stores the enum's integer, for example Destination as 2.
		set { Home = (Int32) value; }
	}


	/// <summary>
	/// 	Gets or sets the 'Home' parameter value of the activity.
	/// </summary>
	public Int32? Home
	{
		get
		{
			// The raw value is not range checked against HomeOptions.
			if (TryGetValue("Home", out Int32 value))
				return value;
			return null;
		}
		set { this["Home"] = value; }
	}

	/// <summary>
	///     Gets the HomeDefinition definition.
	/// </summary>
	public IParameterDefinition Home_Definition => Definition.GetParameterDefinition("Home");
	#endregion
	#region LeaveObject
	/// <summary>
	/// 	Gets or sets the 'LeaveObject' parameter value of the activity.
	/// </summary>
	public Boolean? LeaveObject
	{
		get
		{
			if (TryGetValue("LeaveObject", out Boolean value))
				return value;
			return null;
		}
		set { this["LeaveObject"] = value; }
	}

	/// <summary>
	///     Gets the LeaveObjectDefinition definition.
	/// </summary>
	public IParameterDefinition LeaveObject_Definition => Definition.GetParameterDefinition("LeaveObject");
	#endregion
	#region LeaveDrawerOpen
	/// <summary>
	/// 	Gets or sets the 'LeaveDrawerOpen' parameter value of the activity.
	/// </summary>
	public Boolean? LeaveDrawerOpen
	{
		get
		{
			if (TryGetValue("LeaveDrawerOpen", out Boolean value))
				return value;
			return null;
		}
		set { this["LeaveDrawerOpen"] = value; }
	}

	/// <summary>
	///     Gets the LeaveDrawerOpenDefinition definition.
	/// </summary>
	public IParameterDefinition LeaveDrawerOpen_Definition => Definition.GetParameterDefinition("LeaveDrawerOpen");
	#endregion
	#region NeedleTransportPenetrationDepth
	/// <summary>
	/// 	Gets or sets the 'NeedleTransportPenetrationDepth' parameter value of the activity.
	/// </summary>
	public Quantity NeedleTransportPenetrationDepth
	{
		get
		{
			// Quantity parameter; reads as null when unset.
			if (TryGetValue("NeedleTransportPenetrationDepth", out Quantity value))
				return value;
			return null;
		}
		set { this["NeedleTransportPenetrationDepth"] = value; }
	}

	/// <summary>
	///     Gets the NeedleTransportPenetrationDepthDefinition definition.
	/// </summary>
	public IParameterDefinition NeedleTransportPenetrationDepth_Definition => Definition.GetParameterDefinition("NeedleTransportPenetrationDepth");
	#endregion
	#region MotionFactor
	/// <summary>
	///     Gets or sets the 'MotionFactor' parameter value of the activity.
	/// </summary>
	public Quantity MotionFactor
	{
		get
		{
			if (TryGetValue("MotionFactor", out Quantity value))
				return value;
			return null;
		}
		set { this["MotionFactor"] = value; }
	}

	/// <summary>
	///     Gets the MotionFactorDefinition definition.
	/// </summary>
	public IParameterDefinition MotionFactor_Definition => Definition.GetParameterDefinition("MotionFactor");
	#endregion
	#region MotionOption
	/// <summary>
	/// Same 1, 2, 4 encoding as DrfOptionOptions in MoveRelative, stored as a raw integer.
	/// </summary>
	public enum MotionOptionOptions
	{
		Vel = 1,
		Acc = 2,
		VelAcc = 4
	}

	/// <summary>
	///     Gets or sets the 'MotionOption' parameter value of the activity, using strongly typed enumerations (see also MotionOption and MotionOption_Options).
	/// </summary>
	public MotionOptionOptions MotionOption_Enum
	{
		// Throws through Enum.Parse when MotionOption is unset, because the nullable's string is
		// empty.
		get { return (MotionOptionOptions) Enum.Parse(typeof (MotionOptionOptions), MotionOption.ToString()); }
		set { MotionOption = (Int32) value; }
	}


	/// <summary>
	/// 	Gets or sets the 'MotionOption' parameter value of the activity.
	/// </summary>
	public Int32? MotionOption
	{
		get
		{
			if (TryGetValue("MotionOption", out Int32 value))
				return value;
			return null;
		}
		set { this["MotionOption"] = value; }
	}

	/// <summary>
	///     Gets the MotionOptionDefinition definition.
	/// </summary>
	public IParameterDefinition MotionOption_Definition => Definition.GetParameterDefinition("MotionOption");
	#endregion
	#endregion
	}
	#endregion
}
