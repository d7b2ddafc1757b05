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
    /// This activity transports a vial that has been loaded on the X Axis back to its home position on a gripper module shelf.
    /// </summary>
    /// <br/> The vial is held over its starting drawer as the drawer is closed.   
    /// <br/>  10mm is above their destination when moving to open the drawer.
    /// <br/> 20mm is above their destination when moving to close the drawer.  
    /// <br/> Precision Mode Vel and Acc are lowered throughout the whole operation.
    ///------------------------------------------------------
    /// Start Condition  1:
    /// Vial carrier is loaded on X Axis.  Tips are not loaded.
    ///
    /// Start Condition 2:
    /// Picker is loaded on P Axis.
    ///
    /// Actions:
    /// Gripper 1:
    /// Move away from X Axis.
    /// Move Z axis up.
    /// Move P Axis and W Axis to stowed position.
    /// Open gripper.
    /// Close gripper.
    /// Move W axis to held position.
    /// Make sure A axis is in Hold position.
    /// Move P Axis up to park position.
    /// Close W axis to park position.
    ///
    /// Gripper 2:
    /// Move P Axis left to position Gripper 2.  Wide horizontal jaw.
    /// Move P Axis photogate carrier over drawer 2.
    /// Move Z axis above drawer 2.
    /// Move P Axis and W Axis to stowed position.
    /// Open gripper.
    /// Close gripper.
    /// Move A axis to held position.
    /// Move P Axis up to park position.
    /// Close W axis to park position.
    ///
    /// Gripper 3:
    /// Move P Axis right to position Gripper 3.  Wide horizontal jaw.
    /// Move P Axis photogate carrier over drawer 3.
    /// Move Z axis above drawer 3.
    /// Move P Axis and W Axis to stowed position.
    /// Open gripper.
    /// Close gripper.
    /// Move A axis to held position.
    /// Move P Axis up to park position.
    /// Close W axis to park position.
    ///
    /// Return.
	[DriverModelObject( DriverModelObjectType.Activity, "TransportVialHome" )]
    public class TransportVialHome : Activity
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public TransportVialHome( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal TransportVialHome( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public TransportVialHome() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "TransportVialHome"; }
        }

        // Order and names of options must match option groups in PalPlus
        public enum MotionOptionOptions { Vel = 1, Acc = 2, VelAcc = 4 }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof ( TransportVialHome ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        ///  Specifies the vial to transport back to the home position.
        /// </summary>
		public IModuleReference Vial
		{
			get
			{
                IModuleReference value;
                if ( this.TryGetValue( "Vial", out value ) )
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
				this["Vial"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Vial parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Vial_Definition
        {
            get { return Definition.GetParameterDefinition( "Vial" ); }
        }

        /// <summary>
        /// TRUE for goind, then coming back because we have two stages, one to close the drawer, and one to open it. FALSE for just going home because we are done.
        /// </summary>
		public bool? LeaveObject
		{
			get
			{
                bool value;
                // Null means LeaveObject was not given, which is distinct from false.
                if ( this.TryGetValue( "LeaveObject", out value ) )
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
				this["LeaveObject"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the LeaveObject parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition LeaveObject_Definition
        {
            get { return Definition.GetParameterDefinition( "LeaveObject" ); }
        }

        /// <summary>
        /// FALSE for moving the carrier to close the drawer while still holding the vial.  TRUE if leaving the vial behind as in the unload operation.
        /// </summary>
		public bool? LeaveDrawerOpen
		{
			get
			{
                bool value;
                // Null means LeaveDrawerOpen was not given, which is distinct from false.
                if ( this.TryGetValue( "LeaveDrawerOpen", out value ) )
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
				this["LeaveDrawerOpen"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the LeaveDrawerOpen parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition LeaveDrawerOpen_Definition
        {
            get { return Definition.GetParameterDefinition( "LeaveDrawerOpen" ); }
        }

        /// <summary>
        /// Choses a motion profile to scale the scan motion velocity and acceleration by.  Must be between 0.0% and 100.0%, with 100% being the fastest possible motion.
        /// </summary>
		public Quantity MotionFactor
		{
			get
			{
                Quantity value;
                // The value is expected to be 0.0% to 100.0%. This property does not enforce that
                // range.
                if ( this.TryGetValue( "MotionFactor", out value ) )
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
				this["MotionFactor"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the MotionFactor parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition MotionFactor_Definition
        {
            get { return Definition.GetParameterDefinition( "MotionFactor" ); }
        }

        /// <summary>
        /// Enumerated version of MotionOption.  Convenience method for use in IronPython scripts.
        /// </summary>
        public MotionOptionOptions MotionOption_Enum
        {
            get
            {
                // MotionOption must be set first, because a null value makes Enum.Parse throw on
                // the empty string.
                return (MotionOptionOptions) Enum.Parse( typeof ( MotionOptionOptions ), this.MotionOption.ToString() );
            }
            set
            {
                // This stores the numeric value, for example VelAcc as 4, not 3.
                MotionOption = (int) value;
            }
        }

        /// <summary>
        /// Determines which motion profile setting to use.
        /// <br/>
		/// <b>Possible Values:</b>
		/// <ul>
        /// <li>Vel (1) : (Minimum) The Velocity value in the Vial Gripper's motion profile will be used.</li>
        /// <li>Acc (2) : (Minimum) The Acceleration value in the Vial Gripper's motion profile will be used.</li>
        /// <li>VelAcc (4) : (Minimum) Both the Velocity and Acceleration in the Vial Gripper's motion profile will be used.</li>
        /// </ul>
		/// <br/> <br/> <b>Minimum = </b><i>System Definition</i>
        /// </summary>
		public int? MotionOption
		{
			get
			{
                int value;
                if ( this.TryGetValue( "MotionOption", out value ) )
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
				this["MotionOption"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the MotionOption parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition MotionOption_Definition
        {
            get { return Definition.GetParameterDefinition( "MotionOption" ); }
        }
	}
}
