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
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "DispenseTip")]
	public class DispenseTip : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public DispenseTip(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal DispenseTip(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public DispenseTip()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "DispenseTip"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(DispenseTip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
        /// <seealso cref="Entities.Quantity.Scale"/> 
        /// <seealso cref="Entities.Quantity.Offset"/> 
        /// <seealso cref="Entities.Quantity.Divisor"/> 
        /// <seealso cref="Entities.Quantity.Multiplier"/> 
        /// <seealso cref="Entities.Quantity.Exponent"/> 
        /// <seealso cref="Entities.Quantity.Units"/> 
        /// <seealso cref="Entities.Quantity.RuntimeEngine"/> 
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
		{
			// The getter returns null when Volume is unset.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume", out val))
					return val;
				return null;
			}
			// The value is stored under "Volume" without checks.
			set { base["Volume"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Volume parameter
		/// </summary>
		public IParameterDefinition Volume_Definition { get { return Definition.GetParameterDefinition("Volume"); } }
        
		/// <summary>
		/// The flow rate for the dispense. The getter returns null when it is absent.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate
		{
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("FlowRate", out val))
					return val;
				return null;
			}
			// This key must match FlowRate_Definition's name.
			set { base["FlowRate"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the FlowRate parameter
		/// </summary>
		public IParameterDefinition FlowRate_Definition { get { return Definition.GetParameterDefinition("FlowRate"); } }
        
		/// <summary>
		/// A delay used with the dispense. The getter returns null when it is absent, not a zero
		/// delay.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDelay
		{
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("DispenseDelay", out val))
					return val;
				return null;
			}
			// This key must match DispenseDelay_Definition's name.
			set { base["DispenseDelay"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the DispenseDelay parameter
		/// </summary>
		public IParameterDefinition DispenseDelay_Definition { get { return Definition.GetParameterDefinition("DispenseDelay"); } }
        
		/// <summary>
		/// The getter returns null when TrackLiquidLevel is unset, which is different from an
		/// explicit false.
		/// </summary>
		public bool? TrackLiquidLevel
		{
			get { 
				bool val;
				if (base.TryGetValue<bool>("TrackLiquidLevel", out val))
					return val;
				return null;
			}
			// This key must match TrackLiquidLevel_Definition's name.
			set { base["TrackLiquidLevel"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the TrackLiquidLevel parameter
		/// </summary>
		public IParameterDefinition TrackLiquidLevel_Definition { get { return Definition.GetParameterDefinition("TrackLiquidLevel"); } }
        
        #endregion

    }
}
