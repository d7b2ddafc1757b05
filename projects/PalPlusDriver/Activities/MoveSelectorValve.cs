using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// This activity is used to move the valve to a specifc port.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "MoveSelectorValve")]
	public class MoveSelectorValve : Activity
	{
		public MoveSelectorValve(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal MoveSelectorValve(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public MoveSelectorValve()
		{
		}

		public static string TypeName { get { return "MoveSelectorValve"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(MoveSelectorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Syringe Multi Selector Valve (e.g. WS:10)
		/// </summary>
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

		/// <summary>
		/// Specifies the index to which port the valve has to be moved.
		/// </summary>
		public int? DestinationPort
		{
			get
			{
				int value;
				if (TryGetValue("DestinationPort", out value))
					return value;

				return null;
			}

			set
			{
				this["DestinationPort"] = value;
			}
		}

		public IParameterDefinition DestinationPort_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("DestinationPort"); }
		}
	}
}
