/*
 * Wraps the MoveValveDrive activity's three parameters (the target module, the position and the
 * velocity) as typed properties stored under their own names in the base Activity's parameter set.
 * A getter returns null for a parameter that is not set, and each _Definition property fetches
 * that parameter's definition from the activity's Definition.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Represents the MoveValveDrive activity.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "MoveValveDrive")]
	public class MoveValveDrive : Activity
	{
		public MoveValveDrive(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal MoveValveDrive(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public MoveValveDrive()
		{
		}

		public static string TypeName { get { return "MoveValveDrive"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(MoveValveDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public IModuleReference Target
		{
			get
			{
				IModuleReference value;
				// Target is held as a module reference, not a module object, so a caller sets it
				// with a reference.
				if (TryGetValue("Target", out value))
					return value;

				return null;
			}

			set
			{
				this["Target"] = value;
			}
		}

		public IParameterDefinition Target_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Target"); }
		}

		public Quantity Position
		{
			get
			{
				Quantity value;
				if (TryGetValue("Position", out value))
					return value;

				return null;
			}

			set
			{
				// Position and Velocity are Quantity objects, so their units travel with the
				// value; this class does no range or unit check before storing them.
				this["Position"] = value;
			}
		}

		public IParameterDefinition Position_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Position"); }
		}

		public Quantity Velocity
		{
			get
			{
				Quantity value;
				if (TryGetValue("Velocity", out value))
					return value;

				return null;
			}

			set
			{
				this["Velocity"] = value;
			}
		}

		public IParameterDefinition Velocity_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Velocity"); }
		}
	}
}
