using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Represents the FastInjectSampleGC activity.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "FastInjectSampleGC")]
	public class FastInjectSampleGC : Activity
	{
		public FastInjectSampleGC(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal FastInjectSampleGC(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public FastInjectSampleGC()
		{
		}

		public static string TypeName { get { return "FastInjectSampleGC"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(FastInjectSampleGC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public IModuleReference Injector
		{
			get
			{
				IModuleReference value;
				if (TryGetValue("Injector", out value))
					return value;

				return null;
			}

			set
			{
				this["Injector"] = value;
			}
		}

		public IParameterDefinition Injector_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Injector"); }
		}

		public IModuleReference InjectedSignal
		{
			get
			{
				IModuleReference value;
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

		public Quantity WaitTime
		{
			get
			{
				Quantity value;
				if (TryGetValue("WaitTime", out value))
					return value;

				return null;
			}

			set
			{
				this["WaitTime"] = value;
			}
		}

		public IParameterDefinition WaitTime_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("WaitTime"); }
		}

		public Quantity TimerTolerance
		{
			get
			{
				Quantity value;
				if (TryGetValue("TimerTolerance", out value))
					return value;

				return null;
			}

			set
			{
				this["TimerTolerance"] = value;
			}
		}

		public IParameterDefinition TimerTolerance_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("TimerTolerance"); }
		}

		public int? WaitTimer
		{
			get
			{
				int value;
				if (TryGetValue("WaitTimer", out value))
					return value;

				return null;
			}

			set
			{
				this["WaitTimer"] = value;
			}
		}

		public IParameterDefinition WaitTimer_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("WaitTimer"); }
		}

		public int? Timer
		{
			get
			{
				int value;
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

		public Quantity Volume
		{
			get
			{
				Quantity value;
				if (TryGetValue("Volume", out value))
					return value;

				return null;
			}

			set
			{
				this["Volume"] = value;
			}
		}

		public IParameterDefinition Volume_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Volume"); }
		}

		public Quantity AccelerationDistance
		{
			get
			{
				Quantity value;
				if (TryGetValue("AccelerationDistance", out value))
					return value;

				return null;
			}

			set
			{
				this["AccelerationDistance"] = value;
			}
		}

		public IParameterDefinition AccelerationDistance_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("AccelerationDistance"); }
		}

		public Quantity PenetrateOverlapDistance
		{
			get
			{
				Quantity value;
				if (TryGetValue("PenetrateOverlapDistance", out value))
					return value;

				return null;
			}

			set
			{
				this["PenetrateOverlapDistance"] = value;
			}
		}

		public IParameterDefinition PenetrateOverlapDistance_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("PenetrateOverlapDistance"); }
		}

		public Quantity DepenetrateOverlapDistance
		{
			get
			{
				Quantity value;
				if (TryGetValue("DepenetrateOverlapDistance", out value))
					return value;

				return null;
			}

			set
			{
				this["DepenetrateOverlapDistance"] = value;
			}
		}

		public IParameterDefinition DepenetrateOverlapDistance_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("DepenetrateOverlapDistance"); }
		}

		public Quantity PlungerRetractDelay
		{
			get
			{
				Quantity value;
				if (TryGetValue("PlungerRetractDelay", out value))
					return value;

				return null;
			}

			set
			{
				this["PlungerRetractDelay"] = value;
			}
		}

		public IParameterDefinition PlungerRetractDelay_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("PlungerRetractDelay"); }
		}

		public Quantity DepenetrationDelay
		{
			get
			{
				Quantity value;
				if (TryGetValue("DepenetrationDelay", out value))
					return value;

				return null;
			}

			set
			{
				this["DepenetrationDelay"] = value;
			}
		}

		public IParameterDefinition DepenetrationDelay_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("DepenetrationDelay"); }
		}
	}
}
