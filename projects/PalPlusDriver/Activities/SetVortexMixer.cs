using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Type safe activity
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "SetVortexMixer")]
	public class SetVortexMixer : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public SetVortexMixer(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal SetVortexMixer(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public SetVortexMixer()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "SetVortexMixer"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(SetVortexMixer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
        /// <seealso cref="Entities.Quantity.Scale"/> 
        /// <seealso cref="Entities.Quantity.Offset"/> 
        /// <seealso cref="Entities.Quantity.Divisor"/> 
        /// <seealso cref="Entities.Quantity.Multiplier"/> 
        /// <seealso cref="Entities.Quantity.Exponent"/> 
        /// <seealso cref="Entities.Quantity.Units"/> 
        /// <seealso cref="Entities.Quantity.RuntimeEngine"/> 
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed
		{
			// The getter returns null when Speed is unset.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Speed", out val))
					return val;
				return null;
			}
			// The value is stored under "Speed" as given. How it is scaled is left to Quantity.
			set { base["Speed"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Speed parameter
		/// </summary>
		public IParameterDefinition Speed_Definition { get { return Definition.GetParameterDefinition("Speed"); } }
        
		/// <summary>
		/// The module reference for the mixer that the setting applies to.
		/// </summary>
		public IModuleReference VortexMixer
		{
			// The getter returns null when no VortexMixer is stored.
			get { 
				IModuleReference val;
				if (base.TryGetValue<IModuleReference>("VortexMixer", out val))
					return val;
				return null;
			}
			// This key must match VortexMixer_Definition's name.
			set { base["VortexMixer"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the VortexMixer parameter
		/// </summary>
		public IParameterDefinition VortexMixer_Definition { get { return Definition.GetParameterDefinition("VortexMixer"); } }
        
		/// <summary>
		/// This is an on/off flag. The getter returns null, not false, when State was never set.
		/// </summary>
		public bool? State
		{
			get { 
				bool val;
				if (base.TryGetValue<bool>("State", out val))
					return val;
				return null;
			}
			// This key must match State_Definition's name.
			set { base["State"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the State parameter
		/// </summary>
		public IParameterDefinition State_Definition { get { return Definition.GetParameterDefinition("State"); } }
        
        #endregion

    }
}
