using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// This activity stops the motion of a specific stepper.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "StopStepper")]
	public class StopStepper : Activity
	{
		public StopStepper(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal StopStepper(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public StopStepper()
		{
		}

		public static string TypeName { get { return "StopStepper"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(StopStepper).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Specifies the stepper that is to be stopped.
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
		/// True: After the stop command is sent the activity waits until the stepper indicates that it has reached zero motion. False: The activity completes after the stop command is sent.
		/// </summary>
		public bool? WaitForTerm
		{
			get
			{
				bool value;
				if (TryGetValue("WaitForTerm", out value))
					return value;

				return null;
			}

			set
			{
				this["WaitForTerm"] = value;
			}
		}

		public IParameterDefinition WaitForTerm_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("WaitForTerm"); }
		}
	}
}
