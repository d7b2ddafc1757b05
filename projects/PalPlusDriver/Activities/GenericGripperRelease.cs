/*
 * Exposes the GenericGripperRelease activity's parameters as typed properties. Each getter reads
 * the named parameter through the base Activity's TryGetValue, each setter writes it through the
 * indexer, and each _Definition property looks up that parameter's definition by the same name.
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
	/// Represents the GenericGripperRelease activity.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GenericGripperRelease")]
	public class GenericGripperRelease : Activity
	{
		public GenericGripperRelease(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal GenericGripperRelease(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public GenericGripperRelease()
		{
		}

		public static string TypeName { get { return "GenericGripperRelease"; } }

		/// <summary>
		/// Indexes the first DriverModelObjectAttribute, so it throws if the attribute on the class
		/// is removed; TypeName and the attribute's name must stay equal.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(GenericGripperRelease).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public Quantity RelReleaseDistance
		{
			get
			{
				Quantity value;
				if (TryGetValue("RelReleaseDistance", out value))
					return value;

				return null;
			}

			set
			{
				this["RelReleaseDistance"] = value;
			}
		}

		public IParameterDefinition RelReleaseDistance_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("RelReleaseDistance"); }
		}

		public int? ReleaseDirection
		{
			get
			{
				int value;
				// Null means the parameter is not set, which keeps it apart from a stored
				// direction of 0.
				if (TryGetValue("ReleaseDirection", out value))
					return value;

				return null;
			}

			set
			{
				this["ReleaseDirection"] = value;
			}
		}

		public IParameterDefinition ReleaseDirection_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("ReleaseDirection"); }
		}
	}
}
