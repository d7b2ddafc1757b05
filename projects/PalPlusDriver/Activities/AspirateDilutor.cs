using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// This activity aspirates a specific volume from a dilutor.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "AspirateDilutor")]
	public class AspirateDilutor : Activity
	{
		public AspirateDilutor(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal AspirateDilutor(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public AspirateDilutor()
		{
		}

		public static string TypeName { get { return "AspirateDilutor"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(AspirateDilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// MachineObject Dilutor (e.g. IX:4 or IX:8)
		/// </summary>
		public IModuleReference Dilutor
		{
			get
			{
				IModuleReference value;
				if (TryGetValue("Dilutor", out value))
					return value;

				return null;
			}

			set
			{
				this["Dilutor"] = value;
			}
		}

		public IParameterDefinition Dilutor_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Dilutor"); }
		}

		/// <summary>
		/// Aspirate Volume
		/// </summary>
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

		/// <summary>
		/// Flow Rate (in μL/s)
		/// </summary>
		public Quantity FlowRate
		{
			get
			{
				Quantity value;
				if (TryGetValue("FlowRate", out value))
					return value;

				return null;
			}

			set
			{
				this["FlowRate"] = value;
			}
		}

		public IParameterDefinition FlowRate_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("FlowRate"); }
		}

		/// <summary>
		/// Over-fill Rate (in %)
		/// </summary>
		public Quantity OverfillRate
		{
			get
			{
				Quantity value;
				if (TryGetValue("OverfillRate", out value))
					return value;

				return null;
			}

			set
			{
				this["OverfillRate"] = value;
			}
		}

		public IParameterDefinition OverfillRate_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("OverfillRate"); }
		}

		/// <summary>
		/// Pull-up delay (in s)
		/// </summary>
		public Quantity PullupDelay
		{
			get
			{
				Quantity value;
				if (TryGetValue("PullupDelay", out value))
					return value;

				return null;
			}

			set
			{
				this["PullupDelay"] = value;
			}
		}

		public IParameterDefinition PullupDelay_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("PullupDelay"); }
		}
	}
}
