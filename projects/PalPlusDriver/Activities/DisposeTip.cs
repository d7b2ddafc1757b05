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
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "DisposeTip")]
	public class DisposeTip : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public DisposeTip(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal DisposeTip(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public DisposeTip()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "DisposeTip"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(DisposeTip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
        /// <summary>
        /// How hard to remove the tip.
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity StripForce
		{
			// The getter returns null when StripForce is absent. It does not fall back to a
			// default force.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("StripForce", out val))
					return val;
				return null;
			}
			// The value is stored under "StripForce" without range checks, so any limits must come
			// from StripForce_Definition.
			set { base["StripForce"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the StripForce parameter
		/// </summary>
		public IParameterDefinition StripForce_Definition { get { return Definition.GetParameterDefinition("StripForce"); } }
        
        #endregion

    }
}
