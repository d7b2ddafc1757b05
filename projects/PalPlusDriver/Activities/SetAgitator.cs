/*
 * Declares the SetAgitator activity type, marked with the driver attribute, carrying six
 * parameters in the Activity base's string-keyed store. Quantity and IModuleReference parameters
 * come back as null references when TryGetValue reports false. Bool and Int32 parameters are
 * lifted to nullable so an unset value also reads as null. Setters assign through the base
 * indexer, and every _Definition property queries the definition container with the same key as
 * its value property.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "SetAgitator")]
	public class SetAgitator : Activity
	{
		public SetAgitator(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal SetAgitator(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public SetAgitator()
		{
		}

		public static string TypeName { get { return "SetAgitator"; } }
		/// <summary>
		/// Reads only attributes declared directly on this class and assumes at least one.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(SetAgitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public Quantity Speed
		{
			get
			{
				Quantity value;
				if (TryGetValue("Speed", out value))
					return value;

				return null;
			}

			set
			{
				this["Speed"] = value;
			}
		}

		public IParameterDefinition Speed_Definition
		{
			// The cast to IParameterDefinitionContainer throws when Definition does not implement
			// it.
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Speed"); }
		}

		public IModuleReference Agitator
		{
			get
			{
				IModuleReference value;
				// A failed lookup for Agitator returns null, so callers must check before using
				// the reference.
				if (TryGetValue("Agitator", out value))
					return value;

				return null;
			}

			set
			{
				this["Agitator"] = value;
			}
		}

		public IParameterDefinition Agitator_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Agitator"); }
		}

		public Boolean? State
		{
			get
			{
				Boolean value;
				// State being null means not set; false and true are only returned when the store
				// yields a bool.
				if (TryGetValue("State", out value))
					return value;

				return null;
			}

			set
			{
				this["State"] = value;
			}
		}

		public IParameterDefinition State_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("State"); }
		}

		public Quantity OnTime
		{
			get
			{
				Quantity value;
				if (TryGetValue("OnTime", out value))
					return value;

				return null;
			}

			set
			{
				this["OnTime"] = value;
			}
		}

		public IParameterDefinition OnTime_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("OnTime"); }
		}

		public Quantity OffTime
		{
			get
			{
				Quantity value;
				if (TryGetValue("OffTime", out value))
					return value;

				return null;
			}

			set
			{
				this["OffTime"] = value;
			}
		}

		public IParameterDefinition OffTime_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("OffTime"); }
		}

		public Int32? Timer
		{
			get
			{
				Int32 value;
				// Timer lifts an Int32 to Int32?: a stored 10 returns 10, while an unset Timer
				// returns null rather than 0.
				if (TryGetValue("Timer", out value))
					return value;

				return null;
			}

			set
			{
				this["Timer"] = value;
			}
		}

		public IParameterDefinition Timer_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Timer"); }
		}
	}
}
