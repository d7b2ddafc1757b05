/*
 * Declares the SetSignal activity type under the driver attribute. Its Signal reference and its
 * integer Mode are stored in the Activity base by string key. Mode_Enum converts between that
 * integer and ModeOptions.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "SetSignal")]
	public class SetSignal : Activity
	{
		public SetSignal(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal SetSignal(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public SetSignal()
		{
		}

		public static string TypeName { get { return "SetSignal"; } }
		private static DriverModelObjectAttribute Metadata { get { return typeof(SetSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public IModuleReference Signal
		{
			get
			{
				IModuleReference value;
				if (TryGetValue("Signal", out value))
					return value;

				return null;
			}

			set
			{
				this["Signal"] = value;
			}
		}

		public IParameterDefinition Signal_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Signal"); }
		}

		/// <summary>
		/// The implicit values are Off = 0, On = 1 and Pulse = 2, and Mode stores these integers,
		/// so reordering the members changes stored meanings.
		/// </summary>
		public enum ModeOptions
		{
			Off,
			On,
			Pulse
		}

		public ModeOptions Mode_Enum
		{
			// An unset Mode becomes 0 through GetValueOrDefault, then "0", and parses to Off; a
			// stored 2 parses to Pulse. Enum.Parse accepts any numeric string, so 7 yields an
			// unnamed ModeOptions value.
			get { return (ModeOptions)Enum.Parse(typeof(ModeOptions), Mode.GetValueOrDefault().ToString()); }
			// Stores the underlying integer, for example Pulse as 2.
			set { Mode = (int)value; }
		}

		public Int32? Mode
		{
			get
			{
				Int32 value;
				if (TryGetValue("Mode", out value))
					return value;

				return null;
			}

			set
			{
				this["Mode"] = value;
			}
		}

		public IParameterDefinition Mode_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Mode"); }
		}
	}
}
