/*
 * Declares the GSTSetReleaseObject activity type under the driver attribute. It exposes one flag
 * and two quantities, all stored in the Activity base by string key. Getters return null when
 * TryGetValue reports false, and setters write through the indexer. Each _Definition property
 * resolves the definition for the identical key.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GSTSetReleaseObject")]
	public class GSTSetReleaseObject : Activity
	{
		public GSTSetReleaseObject(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal GSTSetReleaseObject(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public GSTSetReleaseObject()
		{
		}

		public static string TypeName { get { return "GSTSetReleaseObject"; } }
		/// <summary>
		/// Relies on the attribute being present on this exact class; inherited attributes are not
		/// searched.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(GSTSetReleaseObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public Boolean? Reset
		{
			get
			{
				Boolean value;
				// Reset is nullable so a flag that was never set reads as null, distinct from an
				// explicit false.
				if (TryGetValue("Reset", out value))
					return value;

				return null;
			}

			set
			{
				this["Reset"] = value;
			}
		}

		public IParameterDefinition Reset_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Reset"); }
		}

		public Quantity RetractDistanceAfter
		{
			get
			{
				Quantity value;
				if (TryGetValue("RetractDistanceAfter", out value))
					return value;

				return null;
			}

			set
			{
				this["RetractDistanceAfter"] = value;
			}
		}

		public IParameterDefinition RetractDistanceAfter_Definition
		{
			// The key here must match the one used by RetractDistanceAfter, or the definition will
			// not describe that property.
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("RetractDistanceAfter"); }
		}

		public Quantity MagnetDelay
		{
			get
			{
				Quantity value;
				if (TryGetValue("MagnetDelay", out value))
					return value;

				return null;
			}

			set
			{
				this["MagnetDelay"] = value;
			}
		}

		public IParameterDefinition MagnetDelay_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("MagnetDelay"); }
		}
	}
}
