using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Park the de-capper element of the de-capper and decapper utility object.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "ParkDeCapper")]
	public class ParkDeCapper : Activity
	{
		public ParkDeCapper(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal ParkDeCapper(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ParkDeCapper()
		{
		}

		public static string TypeName { get { return "ParkDeCapper"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(ParkDeCapper).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Specifies the instance of the de-capper element of the de-capper and de-capper utility.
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
	}
}
