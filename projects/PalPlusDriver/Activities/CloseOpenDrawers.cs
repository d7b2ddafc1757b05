using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Close any and all open drawers that are in the X-direction zero position.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "CloseOpenDrawers")]
	public class CloseOpenDrawers : Activity
	{
		public CloseOpenDrawers(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal CloseOpenDrawers(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public CloseOpenDrawers()
		{
		}

		public static string TypeName { get { return "CloseOpenDrawers"; } }

		private static DriverModelObjectAttribute Metadata { get { return typeof(CloseOpenDrawers).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Specifies the AG_MultiDrawerStack.
		/// </summary>
		public IModuleReference Stack
		{
			get
			{
				IModuleReference value;
				if (TryGetValue("Stack", out value))
					return value;

				return null;
			}

			set
			{
				this["Stack"] = value;
			}
		}

		public IParameterDefinition Stack_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Stack"); }
		}
	}
}
