/*
 * Declares an activity type that carries the driver's Activity attribute under the name
 * ApplyPressure. Its parameters are not kept in fields but in the name-keyed store of the Activity
 * base. Each typed property reads through TryGetValue and writes through the base indexer. Each
 * paired _Definition property looks up a definition under the same string key, so all three uses
 * of a key must stay identical.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "ApplyPressure")]
	public class ApplyPressure : Activity
	{
		/// <summary>
		/// All three constructors only forward to the matching Activity base constructor:
		/// session-bound, wrapping existing ActivityData, or parameterless; none presets a
		/// parameter.
		/// </summary>
		public ApplyPressure(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal ApplyPressure(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ApplyPressure()
		{
		}

		public static string TypeName { get { return "ApplyPressure"; } }
		/// <summary>
		/// Reads the attribute from this class alone (inherit false) and takes element 0, so the
		/// indexing throws IndexOutOfRangeException if the attribute is removed.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(ApplyPressure).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public IModuleReference Target
		{
			get
			{
				IModuleReference value;
				// Returns null whenever TryGetValue reports false, so an unset parameter reads as
				// null instead of throwing.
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
			// The explicit cast throws InvalidCastException if Definition does not implement
			// IParameterDefinitionContainer.
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Target"); }
		}

		public Quantity PressurizeTime
		{
			get
			{
				Quantity value;
				if (TryGetValue("PressurizeTime", out value))
					return value;

				return null;
			}

			set
			{
				this["PressurizeTime"] = value;
			}
		}

		public IParameterDefinition PressurizeTime_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("PressurizeTime"); }
		}

		public Quantity PenetrationDepth
		{
			get
			{
				Quantity value;
				if (TryGetValue("PenetrationDepth", out value))
					return value;

				return null;
			}

			set
			{
				this["PenetrationDepth"] = value;
			}
		}

		public IParameterDefinition PenetrationDepth_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("PenetrationDepth"); }
		}

		public Quantity PenetrationSpeed
		{
			get
			{
				Quantity value;
				if (TryGetValue("PenetrationSpeed", out value))
					return value;

				return null;
			}

			set
			{
				this["PenetrationSpeed"] = value;
			}
		}

		public IParameterDefinition PenetrationSpeed_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("PenetrationSpeed"); }
		}

		public Boolean? LeaveObject
		{
			get
			{
				// A plain bool is needed for the out argument; the nullable return keeps an unset
				// flag (null) apart from an explicit false.
				Boolean value;
				if (TryGetValue("LeaveObject", out value))
					return value;

				return null;
			}

			set
			{
				this["LeaveObject"] = value;
			}
		}

		public IParameterDefinition LeaveObject_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("LeaveObject"); }
		}
	}
}
