/*
 * Declares the UseLiquidClass activity type under the driver attribute. A module reference and a
 * flag are held in the Activity base by string key. Each is read with TryGetValue and a null
 * fallback, written through the indexer, and paired with a definition lookup on the same key.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "UseLiquidClass")]
	public class UseLiquidClass : Activity
	{
		public UseLiquidClass(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal UseLiquidClass(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public UseLiquidClass()
		{
		}

		public static string TypeName { get { return "UseLiquidClass"; } }
		private static DriverModelObjectAttribute Metadata { get { return typeof(UseLiquidClass).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public IModuleReference LiquidClass
		{
			get
			{
				IModuleReference value;
				if (TryGetValue("LiquidClass", out value))
					return value;

				return null;
			}

			set
			{
				this["LiquidClass"] = value;
			}
		}

		public IParameterDefinition LiquidClass_Definition
		{
			// The cast throws InvalidCastException when Definition is not an
			// IParameterDefinitionContainer.
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("LiquidClass"); }
		}

		public Boolean? MultiDispense
		{
			get
			{
				Boolean value;
				// MultiDispense is nullable: null marks an unset flag, kept distinct from an
				// explicit false.
				if (TryGetValue("MultiDispense", out value))
					return value;

				return null;
			}

			set
			{
				this["MultiDispense"] = value;
			}
		}

		public IParameterDefinition MultiDispense_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("MultiDispense"); }
		}
	}
}
