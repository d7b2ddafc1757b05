/*
 * Wraps the SetLcToolPosition activity: a target module reference and two integer codes,
 * WashSource and LcPosition. They are read and written by name through the base Activity's
 * parameter store, and each has a matching _Definition property that returns the parameter's
 * definition.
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
	/// Represents the SetLcToolPosition activity.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "SetLcToolPosition")]
	public class SetLcToolPosition : Activity
	{
		public SetLcToolPosition(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal SetLcToolPosition(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public SetLcToolPosition()
		{
		}

		public static string TypeName { get { return "SetLcToolPosition"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(SetLcToolPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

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

		public int? WashSource
		{
			get
			{
				int value;
				// WashSource and LcPosition are kept as raw integers with no option enum here, and
				// null stands for a parameter that is not set, distinct from a stored 0.
				if (TryGetValue("WashSource", out value))
					return value;

				return null;
			}

			set
			{
				this["WashSource"] = value;
			}
		}

		public IParameterDefinition WashSource_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("WashSource"); }
		}

		public int? LcPosition
		{
			get
			{
				int value;
				if (TryGetValue("LcPosition", out value))
					return value;

				return null;
			}

			set
			{
				// Assigning null passes null to the indexer; what the store then does with it is
				// decided in the base Activity, not here.
				this["LcPosition"] = value;
			}
		}

		public IParameterDefinition LcPosition_Definition
		{
			// The name passed to GetParameterDefinition must match the one the LcPosition property
			// uses, or the definition and the value will describe different parameters.
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("LcPosition"); }
		}
	}
}
