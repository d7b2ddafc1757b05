/*
 * Wraps the StartSpmeInject activity's parameters: the target module, the penetration speed and
 * fiber penetration depth as Quantity values, a module reference for the injected signal, and an
 * integer mode for that signal. Every property is a thin pass-through to the base Activity's named
 * parameter store. Every _Definition property asks the activity's Definition, cast to
 * IParameterDefinitionContainer, for the matching definition, and the cast throws
 * InvalidCastException if Definition does not implement it.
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
	/// Represents the StartSpmeInject activity.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "StartSpmeInject")]
	public class StartSpmeInject : Activity
	{
		public StartSpmeInject(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal StartSpmeInject(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public StartSpmeInject()
		{
		}

		public static string TypeName { get { return "StartSpmeInject"; } }

		/// <summary>
		/// Reads the attribute by reflection on each access and indexes element 0, so the class
		/// must keep its DriverModelObjectAttribute.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(StartSpmeInject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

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

		public Quantity FiberPenetrationDepth
		{
			get
			{
				Quantity value;
				// Speed and depth are separate Quantity values; neither getter relates one to the
				// other or checks them against any tool length.
				if (TryGetValue("FiberPenetrationDepth", out value))
					return value;

				return null;
			}

			set
			{
				this["FiberPenetrationDepth"] = value;
			}
		}

		public IParameterDefinition FiberPenetrationDepth_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("FiberPenetrationDepth"); }
		}

		public IModuleReference InjectedSignal
		{
			get
			{
				IModuleReference value;
				// InjectedSignal is a separate parameter from Target, so the signal module and the
				// target are set independently.
				if (TryGetValue("InjectedSignal", out value))
					return value;

				return null;
			}

			set
			{
				this["InjectedSignal"] = value;
			}
		}

		public IParameterDefinition InjectedSignal_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("InjectedSignal"); }
		}

		public int? InjectedSignalMode
		{
			get
			{
				int value;
				// The mode is a raw integer with no enum here; null means not set, not mode 0.
				if (TryGetValue("InjectedSignalMode", out value))
					return value;

				return null;
			}

			set
			{
				this["InjectedSignalMode"] = value;
			}
		}

		public IParameterDefinition InjectedSignalMode_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("InjectedSignalMode"); }
		}
	}
}
