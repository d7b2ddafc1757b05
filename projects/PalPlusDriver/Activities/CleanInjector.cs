using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Represents the CleanInjector activity.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "CleanInjector")]
	public class CleanInjector : Activity
	{
		public CleanInjector(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal CleanInjector(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public CleanInjector()
		{
		}

		public static string TypeName { get { return "CleanInjector"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(CleanInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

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

		public IModuleReference WashSource
		{
			get
			{
				IModuleReference value;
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

		public Quantity WashVolume
		{
			get
			{
				Quantity value;
				if (TryGetValue("WashVolume", out value))
					return value;

				return null;
			}

			set
			{
				this["WashVolume"] = value;
			}
		}

		public IParameterDefinition WashVolume_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("WashVolume"); }
		}

		public Quantity NeedleGap
		{
			get
			{
				Quantity value;
				if (TryGetValue("NeedleGap", out value))
					return value;

				return null;
			}

			set
			{
				this["NeedleGap"] = value;
			}
		}

		public IParameterDefinition NeedleGap_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("NeedleGap"); }
		}

		public Quantity DispenseFlowRate
		{
			get
			{
				Quantity value;
				if (TryGetValue("DispenseFlowRate", out value))
					return value;

				return null;
			}

			set
			{
				this["DispenseFlowRate"] = value;
			}
		}

		public IParameterDefinition DispenseFlowRate_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("DispenseFlowRate"); }
		}

		public Quantity DispensePullupDelay
		{
			get
			{
				Quantity value;
				if (TryGetValue("DispensePullupDelay", out value))
					return value;

				return null;
			}

			set
			{
				this["DispensePullupDelay"] = value;
			}
		}

		public IParameterDefinition DispensePullupDelay_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("DispensePullupDelay"); }
		}

		public Quantity WashPenetrationDepth
		{
			get
			{
				Quantity value;
				if (TryGetValue("WashPenetrationDepth", out value))
					return value;

				return null;
			}

			set
			{
				this["WashPenetrationDepth"] = value;
			}
		}

		public IParameterDefinition WashPenetrationDepth_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("WashPenetrationDepth"); }
		}

		public Quantity AspirateFlowRate
		{
			get
			{
				Quantity value;
				if (TryGetValue("AspirateFlowRate", out value))
					return value;

				return null;
			}

			set
			{
				this["AspirateFlowRate"] = value;
			}
		}

		public IParameterDefinition AspirateFlowRate_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("AspirateFlowRate"); }
		}

		public Quantity AspiratePullupDelay
		{
			get
			{
				Quantity value;
				if (TryGetValue("AspiratePullupDelay", out value))
					return value;

				return null;
			}

			set
			{
				this["AspiratePullupDelay"] = value;
			}
		}

		public IParameterDefinition AspiratePullupDelay_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("AspiratePullupDelay"); }
		}

		public int? WashIndex
		{
			get
			{
				int value;
				if (TryGetValue("WashIndex", out value))
					return value;

				return null;
			}

			set
			{
				this["WashIndex"] = value;
			}
		}

		public IParameterDefinition WashIndex_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("WashIndex"); }
		}

		public bool? LeaveObjectAfterClean
		{
			get
			{
				bool value;
				if (TryGetValue("LeaveObjectAfterClean", out value))
					return value;

				return null;
			}

			set
			{
				this["LeaveObjectAfterClean"] = value;
			}
		}

		public IParameterDefinition LeaveObjectAfterClean_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("LeaveObjectAfterClean"); }
		}
	}
}
