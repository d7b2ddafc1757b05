using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Moves the lock of the mVAP head to a lock position.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GSTOperatemVAPLocking")]
	public class GSTOperatemVAPLocking : Activity
	{
		public GSTOperatemVAPLocking(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal GSTOperatemVAPLocking(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public GSTOperatemVAPLocking()
		{
		}

		public static string TypeName { get { return "GSTOperatemVAPLocking"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(GSTOperatemVAPLocking).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// MachineObject WS (e.g. WS:10 or WS:20)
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
		/// lock position target. (1 or 2)
		/// </summary>
		public int? Position
		{
			get
			{
				int value;
				if (TryGetValue("Position", out value))
					return value;

				return null;
			}

			set
			{
				this["Position"] = value;
			}
		}

		public IParameterDefinition Position_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Position"); }
		}
	}
}
