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
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GSTMoveSpeStationLifter")]
	public class GSTMoveSpeStationLifter : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public GSTMoveSpeStationLifter(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal GSTMoveSpeStationLifter(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public GSTMoveSpeStationLifter()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "GSTMoveSpeStationLifter"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(GSTMoveSpeStationLifter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
        /// <summary>
        /// gets/sets the Direction as enum value
        /// </summary>
		public DirectionOptions Direction_Enum
		{
			// When Direction is unset, Enum.Parse throws. A number other than 0 or 1 gives an
			// undefined DirectionOptions value.
			get { return (DirectionOptions)Enum.Parse(typeof(DirectionOptions), Direction.ToString()); }
			// The enum is stored as an int, so Up=0 and Down=1 must keep their numbers.
			set { Direction = (int)value; }
		}
        /// <summary>
        /// values for the Direction_Enum
        /// </summary>
        public enum DirectionOptions { Up=0, Down=1 }


		/// <summary>
		/// This raw int is the stored direction, and Direction_Enum is a view over it.
		/// </summary>
		public int? Direction
		{
			// The getter returns null when Direction is unset.
			get { 
				int val;
				if (base.TryGetValue<int>("Direction", out val))
					return val;
				return null;
			}
			// Any int is accepted here without checking it against DirectionOptions.
			set { base["Direction"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Direction parameter
		/// </summary>
		public IParameterDefinition Direction_Definition { get { return Definition.GetParameterDefinition("Direction"); } }
        
		/// <summary>
		/// The module reference for the lifter being moved.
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
        
        #endregion

    }
}
