using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Sets a new initial position for a stepper axis. The previous motion of the axis must have completed and the specified value must be within the stepper axis's limits.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "SetStepperPosition")]
	public class SetStepperPosition : Activity
	{
		public SetStepperPosition(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal SetStepperPosition(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public SetStepperPosition()
		{
		}

		public static string TypeName { get { return "SetStepperPosition"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(SetStepperPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Specifies the instance of the stepper whose position is to be updated.
		/// </summary>
		public IModuleReference Target
		{
			get
			{
				IModuleReference value;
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

		/// <summary>
		/// Specifies the position in user coordinates to be loaded in the stepper controller.
		/// </summary>
		public double? Position
		{
			get
			{
				double value;
				if (TryGetValue("Position", out value))
					return value;

				return null;
			}

			set
			{
				this["Position"] = value;
			}
		}

		public IParameterDefinition Position_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Position"); }
		}
	}
}
