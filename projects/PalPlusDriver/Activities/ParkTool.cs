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
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "ParkTool")]
	public class ParkTool : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public ParkTool(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal ParkTool(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public ParkTool()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "ParkTool"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(ParkTool).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
		/// <summary>
		/// The module reference for the slot where the tool is parked.
		/// </summary>
		public IModuleReference Slot
		{
			// The getter returns null when Slot is unset.
			get { 
				IModuleReference val;
				if (base.TryGetValue<IModuleReference>("Slot", out val))
					return val;
				return null;
			}
			// This key must match Slot_Definition's name.
			set { base["Slot"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Slot parameter
		/// </summary>
		public IParameterDefinition Slot_Definition { get { return Definition.GetParameterDefinition("Slot"); } }
        
        /// <summary>
        /// TRUE to use the Driver's Safe Position configuration. FALSE to use the generic position.
        /// </summary>
		public bool? Safe
		{
			// The getter returns null, not false, when Safe was not given. Callers must decide how
			// to treat a missing choice.
			get { 
				bool val;
				if (base.TryGetValue<bool>("Safe", out val))
					return val;
				return null;
			}
			// The value is stored under "Safe", the same key the definition lookup uses.
			set { base["Safe"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Safe parameter
		/// </summary>
		public IParameterDefinition Safe_Definition { get { return Definition.GetParameterDefinition("Safe"); } }
        
        /// <summary>
        /// If the instrument is being shut down, it doesn't make sense to return to an idle state. If TRUE, driver leaves in the safe or parked position. If FALSE, driver places in an idle state.
        /// </summary>
		public bool? Shutdown
		{
			// The getter returns null when Shutdown is unset, which is different from an explicit
			// false.
			get { 
				bool val;
				if (base.TryGetValue<bool>("Shutdown", out val))
					return val;
				return null;
			}
			// This key must match Shutdown_Definition's name.
			set { base["Shutdown"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Shutdown parameter
		/// </summary>
		public IParameterDefinition Shutdown_Definition { get { return Definition.GetParameterDefinition("Shutdown"); } }
        
		/// <summary>
		/// The flag is read from the "ReleaseNdlGuideAdapter" key. The name must be kept as it is
		/// to match the definition.
		/// </summary>
		public bool? ReleaseNdlGuideAdapter
		{
			// The getter returns null when the flag was never set.
			get { 
				bool val;
				if (base.TryGetValue<bool>("ReleaseNdlGuideAdapter", out val))
					return val;
				return null;
			}
			// This key must stay the same as the getter's and the definition's.
			set { base["ReleaseNdlGuideAdapter"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the ReleaseNdlGuideAdapter parameter
		/// </summary>
		public IParameterDefinition ReleaseNdlGuideAdapter_Definition { get { return Definition.GetParameterDefinition("ReleaseNdlGuideAdapter"); } }
        
        #endregion

    }
}
