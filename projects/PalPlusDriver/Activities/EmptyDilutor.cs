using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Represents the EmptyDilutor activity.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "EmptyDilutor")]
	public class EmptyDilutor : Activity
	{
		public EmptyDilutor(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal EmptyDilutor(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public EmptyDilutor()
		{
		}

		public static string TypeName { get { return "EmptyDilutor"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(EmptyDilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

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
	}
}
