using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	#region MoveRelative (Activity)
	
	#region Metadata
	/// <summary>
	/// The attribute name must stay equal to TypeName for lookup by reflection.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "MoveRelative")]
	public class MoveRelative : Implementation.Objects.Activities.Activity
	{
		/// <summary>
		///     Creates a new MoveRelative instance for use in Activity Direct Execution (non-Simulation).
		/// </summary>
		/// <param name="directExecutionSession">The Activity Direct execution session, providing the Activity Monitor to send exceptions to and to get an activity resource for simulating the execution process in simulation (/NOHW).</param>
		public MoveRelative(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}

		/// <summary>
		///     Creates a new MoveRelative instance based on an existing ActivityData object.
		/// </summary>
		/// <param name="dataObject">The ActivityData object provided by the PEX framework as part of the Activity representation.</param>
		internal MoveRelative(ActivityData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Parameterless constructor for callers that set parameters afterwards.
		/// </summary>
		public MoveRelative() { }

		/// <summary>
		///     Driver model type name of the Activity.
		/// </summary>
		public static string TypeName => "MoveRelative";

		/// <summary>
		///     Metadata of the Activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => (DriverModelObjectAttribute) typeof(MoveRelative).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
	#endregion
	
	#region Parameters
	#region ReferencePoint
	/// <summary>
	///     Gets or sets the 'ReferencePoint' parameter value of the activity.
	/// </summary>
	public IModuleReference ReferencePoint
	{
		get
		{
			// A missing ReferencePoint reads as null.
			if (TryGetValue("ReferencePoint", out IModuleReference value))
				return value;
			return null;
		}
		set { this["ReferencePoint"] = value; }
	}

	/// <summary>
	///     Gets the ReferencePointDefinition definition.
	/// </summary>
	public IParameterDefinition ReferencePoint_Definition => Definition.GetParameterDefinition("ReferencePoint");
	#endregion
	
	#region MovementX
	/// <summary>
	///     Gets or sets the 'MovementX' parameter value of the activity.
	/// </summary>
	public Quantity MovementX
	{
		get
		{
			// Each axis movement is stored under its own key; an unset axis reads as null, not as
			// zero.
			if (TryGetValue("MovementX", out Quantity value))
				return value;
			return null;
		}
		set { this["MovementX"] = value; }
	}

	/// <summary>
	///     Gets the MovementXDefinition definition.
	/// </summary>
	public IParameterDefinition MovementX_Definition => Definition.GetParameterDefinition("MovementX");
	#endregion
	#region MovementY
	/// <summary>
	///     Gets or sets the 'MovementY' parameter value of the activity.
	/// </summary>
	public Quantity MovementY
	{
		get
		{
			if (TryGetValue("MovementY", out Quantity value))
				return value;
			return null;
		}
		set { this["MovementY"] = value; }
	}

	/// <summary>
	///     Gets the MovementYDefinition definition.
	/// </summary>
	public IParameterDefinition MovementY_Definition => Definition.GetParameterDefinition("MovementY");
	#endregion
	#region MovementZ
	/// <summary>
	///     Gets or sets the 'MovementZ' parameter value of the activity.
	/// </summary>
	public Quantity MovementZ
	{
		get
		{
			if (TryGetValue("MovementZ", out Quantity value))
				return value;
			return null;
		}
		set { this["MovementZ"] = value; }
	}

	/// <summary>
	///     Gets the MovementZDefinition definition.
	/// </summary>
	public IParameterDefinition MovementZ_Definition => Definition.GetParameterDefinition("MovementZ");
	#endregion
	#region AccelerationFactor
	/// <summary>
	///     Gets or sets the 'AccelerationFactor' parameter value of the activity.
	/// </summary>
	public Quantity AccelerationFactor
	{
		get
		{
			// AccelerationFactor is a Quantity like the movements and is null when unset.
			if (TryGetValue("AccelerationFactor", out Quantity value))
				return value;
			return null;
		}
		set { this["AccelerationFactor"] = value; }
	}

	/// <summary>
	///     Gets the AccelerationFactorDefinition definition.
	/// </summary>
	public IParameterDefinition AccelerationFactor_Definition => Definition.GetParameterDefinition("AccelerationFactor");
	#endregion
	#region DrfOption
	/// <summary>
	/// The values are powers of two, 1, 2 and 4, so they are stored as plain integers in the
	/// DrfOption parameter.
	/// </summary>
	public enum DrfOptionOptions
	{
		Vel = 1,
		Acc = 2,
		VelAcc = 4
	}

	/// <summary>
	///     Gets or sets the 'DrfOption' parameter value of the activity, using strongly typed enumerations (see also DrfOption and DrfOption_Options).
	/// </summary>
	public DrfOptionOptions DrfOption_Enum
	{
		// When DrfOption is unset, this returns the default 0, which names no member; a stored
		// number with no member, such as 3, parses to an unnamed enum value instead of failing.
		get { return (DrfOptionOptions) Enum.Parse(typeof (DrfOptionOptions), DrfOption.GetValueOrDefault().ToString()); }
		// The setter always stores a value, so writing through the enum makes the parameter set.
		set { DrfOption = (Int32) value; }
	}


	/// <summary>
	/// 	Gets or sets the 'DrfOption' parameter value of the activity.
	/// </summary>
	public Int32? DrfOption
	{
		get
		{
			// The raw integer is not checked against the enum here; any Int32 can be stored.
			if (TryGetValue("DrfOption", out Int32 value))
				return value;
			return null;
		}
		set { this["DrfOption"] = value; }
	}

	/// <summary>
	///     Gets the DrfOptionDefinition definition.
	/// </summary>
	public IParameterDefinition DrfOption_Definition => Definition.GetParameterDefinition("DrfOption");
	#endregion
	#region ForceDirectMovement
	/// <summary>
	/// 	Gets or sets the 'ForceDirectMovement' parameter value of the activity.
	/// </summary>
	public Boolean? ForceDirectMovement
	{
		get
		{
			if (TryGetValue("ForceDirectMovement", out Boolean value))
				return value;
			return null;
		}
		set { this["ForceDirectMovement"] = value; }
	}

	/// <summary>
	///     Gets the ForceDirectMovementDefinition definition.
	/// </summary>
	public IParameterDefinition ForceDirectMovement_Definition => Definition.GetParameterDefinition("ForceDirectMovement");
	#endregion
	#endregion
	}
	#endregion
}
