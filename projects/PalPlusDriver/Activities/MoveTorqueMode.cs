using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This activity goes into torque mode, or returns from torque mode
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "MoveTorqueMode" )]
    public class MoveTorqueMode : Activity
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public MoveTorqueMode( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal MoveTorqueMode( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public MoveTorqueMode() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "MoveTorqueMode"; }
        }

        // Order and names of options must match option groups in PalPlus
        public enum AxisOptions { X = 1, Y, Z, V, W = 5, R = 6, P = 7 }

        /// <summary>
        /// Members are numbered implicitly from 0, so the stored Method values are AsFarAsPossible
        /// 0, FindImpact 1, FullDistance 2 and ForceControlledMove 3. These must keep matching the
        /// numbers listed on Method. Inserting or reordering a member shifts every later value.
        /// </summary>
        public enum MethodOptions { AsFarAsPossible, FindImpact, FullDistance, ForceControlledMove }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // Index 0 always exists because the class itself carries the DriverModelObject
            // attribute. Removing that attribute would make this getter throw.
            get { return typeof ( MoveTorqueMode ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }


        /// <summary>
        /// Enumerated version of Axis.  Convenience method for use in IronPython scripts.
        /// </summary>
        public AxisOptions Axis_Enum
        {
            get
            {
                // Axis must be set before reading this. A null Axis gives an empty string, and
                // Enum.Parse throws on it. A stored number with no named member (for example 9)
                // parses to an unnamed AxisOptions value and does not throw.
                return (AxisOptions) Enum.Parse( typeof ( AxisOptions ), this.Axis.ToString() );
            }
            set
            {
                // The enum is stored as its numeric value, so X is written as 1 and W as 5, not 0
                // and 4.
                Axis = (int) value;
            }
        }

        /// <summary>
        /// Specifies the move axis.
        /// </summary>
		public int? Axis
		{
			get
			{
                int value;
                // An unset parameter reads as null rather than 0, so callers can tell "not given"
                // apart from axis 0.
                if ( this.TryGetValue( "Axis", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["Axis"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Axis parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Axis_Definition
        {
            get { return Definition.GetParameterDefinition( "Axis" ); }
        }

        /// <summary>
        /// Specifies the distance to move if the method is not ForceControlledMove.
        /// </summary>
		public Quantity Distance
		{
			get
			{
                Quantity value;
                if ( this.TryGetValue( "Distance", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["Distance"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Distance parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Distance_Definition
        {
            get { return Definition.GetParameterDefinition( "Distance" ); }
        }

        /// <summary>
        /// Specifies the maximum current torque mode move is allowed to use
        /// </summary>
		public Quantity TorqueCurrent
		{
			get
			{
                Quantity value;
                if ( this.TryGetValue( "TorqueCurrent", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["TorqueCurrent"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the TorqueCurrent parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition TorqueCurrent_Definition
        {
            get { return Definition.GetParameterDefinition( "TorqueCurrent" ); }
        }

        /// <summary>
        /// Specifies the velocity the axis is to travel
        /// </summary>
		public Quantity Speed
		{
			get
			{
                Quantity value;
                if ( this.TryGetValue( "Speed", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["Speed"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Speed parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Speed_Definition
        {
            get { return Definition.GetParameterDefinition( "Speed" ); }
        }

        /// <summary>
        /// Used when Method is FindImpact or AsFarAsPossible
        /// Timeout. if torque mode is active after this amount of time, don't wait anymore.
        /// Must be greater than or equal to 3x SteadyImpactDuration.
        /// </summary>
		public Quantity Timeout
		{
			// Per the rule above, a SteadyImpactDuration of 240 ms needs a Timeout of at least 720
			// ms. At the 255 ms maximum, Timeout must be at least 765 ms.
			get
			{
                Quantity value;
                if ( this.TryGetValue( "Timeout", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["Timeout"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Timeout parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Timeout_Definition
        {
            get { return Definition.GetParameterDefinition( "Timeout" ); }
        }

        /// <summary>
        /// Enumerated version of Method.  Convenience method for use in IronPython scripts.
        /// </summary>
        public MethodOptions Method_Enum
        {
            get
            {
                // Method must be set before reading this. A null Method makes Enum.Parse throw on
                // the empty string.
                return (MethodOptions) Enum.Parse( typeof ( MethodOptions ), this.Method.ToString() );
            }
            set
            {
                // The enum is stored as its numeric value (0 to 3), matching the values listed on
                // Method.
                Method = (int) value;
            }
        }

        /// <summary>
        /// Method to use
        /// </summary>
        /// <br/>
        /// <b>Possible Values:</b>
        /// <ul>
        /// <li>AsFarAsPossible (0) : Go for a full amount of Distance or until impact is detectedIf Timeout is reached, stay in torque mode. If wall not found within Timeout + .15s, throw error, stay in torqe mode.</li>
        /// <li>FindImpact (1) : Go for a full amount of Distance or until Impact is detectedIf Timeout is reached, motor returns to non-torque mode and controller returns error. </li>
        /// <li>FullDistance (2) : Go for a full amount of Distance and return to non-torque mode by the time the motor arrives at Distance.  If motor doesn't reach Distance by Timeout, an error is issued.  Normal position control position lag compensation errors are ignored.</li>
        /// <li>ForceControlledMove (3) : Go in direction of move (negative distance values reverse the direction).  Keep going in torque mode until the time set in SteadyImpactDuration.  Use for doing welds or crimps.  Timeout has no corresponding parameter for this method.  </li>
        /// </ul>
		public int? Method
		{
			get
			{
                int value;
                if ( this.TryGetValue( "Method", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["Method"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Method parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Method_Definition
        {
            get { return Definition.GetParameterDefinition( "Method" ); }
        }

        /// <summary>
        /// Not used in FullDistance mode (ignored)
        /// The magnitude of the current must be higher than this value to be considered an impact current.
        /// Must be a fraction of TorqueCurrent factor (exclusive) to 1 (inclusive), or zero.
        /// Zero automatically sets the value to 0.5 if method is AsFarAsPossible, to TorqueCurrent if method is FindImpact.
        /// </summary>
		public Quantity SteadyImpactThreshold
		{
			// Zero is a valid value with a special meaning here, not "unset". An unset parameter
			// reads as null instead.
			get
			{
                Quantity value;
                if ( this.TryGetValue( "SteadyImpactThreshold", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["SteadyImpactThreshold"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the SteadyImpactThreshold parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition SteadyImpactThreshold_Definition
        {
            get { return Definition.GetParameterDefinition( "SteadyImpactThreshold" ); }
        }

        /// <summary>
        /// Only in effect if the axis' IOverrideSteadyImpactDurationType module parameter is set to true.
        /// If true, sets torque mode threshold to this value.
        /// Not used in FullDistance mode (ignored)
        /// Time the impact threshold must be reached for the impact to be considered steady and actual, not just a spike.
        /// Default value 240ms.
        /// Must be 0-255ms
        /// </summary>
		public Quantity SteadyImpactDuration
		{
			// The 0 to 255 ms range is not checked by this property. The stored Quantity is handed
			// on as given.
			get
			{
                Quantity value;
                if ( this.TryGetValue( "SteadyImpactDuration", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["SteadyImpactDuration"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the SteadyImpactDuration parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition SteadyImpactDuration_Definition
        {
            get { return Definition.GetParameterDefinition( "SteadyImpactDuration" ); }
        }

        /// <summary>
        /// If true, true offset measured from current actual position is used for impact detection. Otherwise relative to moveZero.
        /// Not used in FullDistance mode (ignored).
        /// </summary>
		public bool? Relative
		{
			get
			{
                bool value;
                if ( this.TryGetValue( "Relative", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["Relative"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Relative parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Relative_Definition
        {
            get { return Definition.GetParameterDefinition( "Relative" ); }
        }

        /// <summary>
        /// Specifies the miminum current for a positive direction move (tho bottom-out detection).
        /// </summary>
		public Quantity PosDirMoveCurrent
		{
			get
			{
                Quantity value;
                if ( this.TryGetValue( "PosDirMoveCurrent", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["PosDirMoveCurrent"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the PosDirMoveCurrent parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition PosDirMoveCurrent_Definition
        {
            get { return Definition.GetParameterDefinition( "PosDirMoveCurrent" ); }
        }

        /// <summary>
        /// Specifies the miminum current for a negative direction move (tho bottom-out detection).
        /// </summary>
		public Quantity NegDirMoveCurrent
		{
			get
			{
                Quantity value;
                if ( this.TryGetValue( "NegDirMoveCurrent", out value ) )
                {
                    return value;
                }
                else
                {
                    return null;
                }
			}
			set
			{
				this["NegDirMoveCurrent"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the NegDirMoveCurrent parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition NegDirMoveCurrent_Definition
        {
            get { return Definition.GetParameterDefinition( "NegDirMoveCurrent" ); }
        }
	}
}
