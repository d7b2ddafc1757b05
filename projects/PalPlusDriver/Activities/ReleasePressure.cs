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
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "ReleasePressure")]
	public class ReleasePressure : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public ReleasePressure(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal ReleasePressure(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public ReleasePressure()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "ReleasePressure"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(ReleasePressure).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
		/// <summary>
		/// The module reference whose pressure is released.
		/// </summary>
		public IModuleReference Target
		{
			// The getter returns null when no Target is stored.
			get { 
				IModuleReference val;
				if (base.TryGetValue<IModuleReference>("Target", out val))
					return val;
				return null;
			}
			// This key must match Target_Definition's name.
			set { base["Target"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Target parameter
		/// </summary>
		public IParameterDefinition Target_Definition { get { return Definition.GetParameterDefinition("Target"); } }

        /// <seealso cref="Entities.Quantity.Scale"/> 
        /// <seealso cref="Entities.Quantity.Offset"/> 
        /// <seealso cref="Entities.Quantity.Divisor"/> 
        /// <seealso cref="Entities.Quantity.Multiplier"/> 
        /// <seealso cref="Entities.Quantity.Exponent"/> 
        /// <seealso cref="Entities.Quantity.Units"/> 
        /// <seealso cref="Entities.Quantity.RuntimeEngine"/> 
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseTime
        {
            // The getter returns null when ReleaseTime is unset. Callers must not treat that as
            // zero time.
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ReleaseTime", out val))
                    return val;
                return null;
            }
            // The value is stored under "ReleaseTime" as given, with any limits left to
            // ReleaseTime_Definition.
            set { base["ReleaseTime"] = value; }
        }
        /// <summary>
        /// Gets the definition object for the ReleaseTime parameter
        /// </summary>
        public IParameterDefinition ReleaseTime_Definition { get { return Definition.GetParameterDefinition("ReleaseTime"); } }

        #endregion

    }

}
