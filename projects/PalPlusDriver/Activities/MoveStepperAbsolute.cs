using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    #region MoveStepperAbsolute (Activity)
    /// <summary>
    /// Move the stepper to a specific position.
    /// </summary>
    /// <remarks>
    /// <b>Detailed Description: </b>The MoveStepperAbsolute activity moves the stepper from its current position to a specific position at a constant velocity, using standard S-curve acceleration by default. This activity is useful when more specific control of stepper motion is desired than is available with PrepareStepperForBarcodeReading, in cases when the start position cannot be hard-coded, or when single stepping must be avoided. MoveStepperAbsolute is also useful when only the PrepareStepperForBarcodeReading position is used in a script (for example when specifying custom acceleration).
    /// </remarks>
    [DriverModelObject( DriverModelObjectType.Activity, "MoveStepperAbsolute" )]
    public class MoveStepperAbsolute : Implementation.Objects.Activities.Activity
    {
        #region Constructors
        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="directExecutionSession">Session used for direct execution.</param>
        public MoveStepperAbsolute( IDirectExecutionSession directExecutionSession ) : base( directExecutionSession )
        {
        } // MoveStepperAbsolute

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="dataObject">Data used to create the object.</param>
        internal MoveStepperAbsolute( PalPlusApi.ActivityData dataObject ) : base( dataObject )
        {
        } // MoveStepperAbsolute

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        public MoveStepperAbsolute()
        {
        } // MoveStepperAbsolute
        #endregion // Constructors

        #region Metadata
        /// <summary>
        /// Interaction Engine-specific type name for this object.
        /// </summary>
        public static string TypeName { get { return "MoveStepperAbsolute"; } }

        /// <summary>
        /// Internal class used to define object metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ( DriverModelObjectAttribute )typeof( MoveStepperAbsolute ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0]; } }
        #endregion // Metadata


        #region Target
        /// <summary>
        /// Module to move stepper on
        /// </summary>
        /// <remarks>
        /// [Module][Input] The module with a stepper motor to move.
        /// Data Type = Module
        /// </remarks>
        public IModuleReference Target 
        { 
            // An unset parameter reads as null rather than throwing, so callers can tell "not
            // supplied" from a supplied value.
            get
            {
                IModuleReference parameterValue;
                if( TryGetValue( "Target", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            // The string key must match the definition name exactly; a mismatch would store a
            // value the definition never sees.
            set { this[ "Target" ] = value; } 
        } // Target

        /// <summary>
        /// Looks up the definition by the same key the accessors use, so renaming one without the
        /// other breaks the pairing.
        /// </summary>
        public IParameterDefinition Target_Definition { get { return Definition.GetParameterDefinition( "Target" ); } }
        #endregion // Target

        #region Position
        /// <summary>
        /// Position to move to
        /// </summary>
        /// <remarks>
        /// [Input] The position to move to.
        /// Data Type = Number
        /// </remarks>
        public double? Position 
        { 
            get
            {
                // Nullable return lets a script leave Position unset; the getter never substitutes
                // a default.
                double parameterValue;
                if( TryGetValue( "Position", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            // Assigning null stores null under the key rather than removing it.
            set { this[ "Position" ] = value; } 
        } // Position

        public IParameterDefinition Position_Definition { get { return Definition.GetParameterDefinition( "Position" ); } }
        #endregion // Position

        #region Velocity
        /// <summary>
        /// Maximum velocity to move at
        /// </summary>
        /// <remarks>
        /// [Default to appropriate stepper default][Input] The maximum velocity to allow the stepper to reach. Defaults to the maximum velocity for the calibrated stepper.
        /// Data Type = Number
        /// </remarks>
        public double? Velocity 
        { 
            // Null here means "not supplied", which the remarks say falls back to the calibrated
            // stepper's maximum velocity.
            get
            {
                double parameterValue;
                if( TryGetValue( "Velocity", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Velocity" ] = value; } 
        } // Velocity

        public IParameterDefinition Velocity_Definition { get { return Definition.GetParameterDefinition( "Velocity" ); } }
        #endregion // Velocity

        #region Acceleration
        /// <summary>
        /// Acceleration to move with
        /// </summary>
        /// <remarks>
        /// [Default to appropriate stepper default][Input] The acceleration to move with. Defaults to the acceleration for the calibrated stepper.
        /// Data Type = Number
        /// </remarks>
        public double? Acceleration 
        { 
            // Null means "not supplied", falling back to the calibrated stepper's acceleration per
            // the remarks.
            get
            {
                double parameterValue;
                if( TryGetValue( "Acceleration", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Acceleration" ] = value; } 
        } // Acceleration

        public IParameterDefinition Acceleration_Definition { get { return Definition.GetParameterDefinition( "Acceleration" ); } }
        #endregion // Acceleration

        #region WaitForTerm
        /// <summary>
        /// Wait for termination prompt?
        /// </summary>
        /// <remarks>
        /// [Advanced][Input] If set to true, this activity will not return until the termination prompt is reached on the stepper being moved. If set to false, the activity will return when the movement has been initiated.
        /// Data Type = Boolean
        /// </remarks>
        public bool? WaitForTerm 
        { 
            // Null is distinct from false: the getter does not choose between waiting and
            // returning early.
            get
            {
                bool parameterValue;
                if( TryGetValue( "WaitForTerm", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            // Setting false makes the activity return once motion starts, so later steps may
            // overlap the move.
            set { this[ "WaitForTerm" ] = value; } 
        } // WaitForTerm

        public IParameterDefinition WaitForTerm_Definition { get { return Definition.GetParameterDefinition( "WaitForTerm" ); } }
        #endregion // WaitForTerm
    } // MoveStepperAbsolute
    #endregion // MoveStepperAbsolute
} // Telbezo.Palplus.Integration.Driver.Activities
