using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    #region SetValveDriveSchedule (Activity)
    /// <summary>
    /// Sets schedule to shift valve drive for 3-valve controller from pump mode to wash mode
    /// </summary>
    /// <remarks>
    /// <b>Detailed Description: </b>This activity is not supported. Do not use.
    /// </remarks>
    [DriverModelObject( DriverModelObjectType.Activity, "SetValveDriveSchedule" )]
    public class SetValveDriveSchedule : Implementation.Objects.Activities.Activity
    {
        #region Constructors
        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="directExecutionSession">Session used for direct execution.</param>
        public SetValveDriveSchedule( IDirectExecutionSession directExecutionSession ) : base( directExecutionSession )
        {
        } // SetValveDriveSchedule

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="dataObject">Data used to create the object.</param>
        internal SetValveDriveSchedule( PalPlusApi.ActivityData dataObject ) : base( dataObject )
        {
        } // SetValveDriveSchedule

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        public SetValveDriveSchedule()
        {
        } // SetValveDriveSchedule
        #endregion // Constructors

        #region Metadata
        /// <summary>
        /// Interaction Engine-specific type name for this object.
        /// </summary>
        public static string TypeName { get { return "SetValveDriveSchedule"; } }

        /// <summary>
        /// Internal class used to define object metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ( DriverModelObjectAttribute )typeof( SetValveDriveSchedule ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0]; } }
        #endregion // Metadata


        #region Target1
        /// <summary>
        /// Valve drive module (pump mode signal 1)
        /// </summary>
        /// <remarks>
        /// [Module][Input] Pump mode signal 1.
        /// Data Type = Module
        /// </remarks>
        public IModuleReference Target1 
        { 
            // Target1, Position1 and Velocity1 form one set for signal 1; each is read
            // independently and may be null on its own.
            get
            {
                IModuleReference parameterValue;
                if( TryGetValue( "Target1", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Target1" ] = value; } 
        } // Target1

        public IParameterDefinition Target1_Definition { get { return Definition.GetParameterDefinition( "Target1" ); } }
        #endregion // Target1

        #region Position1
        /// <summary>
        /// Pump mode valve position 1
        /// </summary>
        /// <remarks>
        /// [Input] Position for pump mode valve signal 1.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity Position1 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Quantity is a reference type, so a missing value comes back as null and callers
                // must check before reading units.
                if( TryGetValue( "Position1", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Position1" ] = value; } 
        } // Position1

        public IParameterDefinition Position1_Definition { get { return Definition.GetParameterDefinition( "Position1" ); } }
        #endregion // Position1

        #region Velocity1
        /// <summary>
        /// Pump mode valve speed 1
        /// </summary>
        /// <remarks>
        /// [Input] Velocity for pump mode valve signal 1.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity Velocity1 
        { 
            get
            {
                Entities.Quantity parameterValue;
                if( TryGetValue( "Velocity1", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Velocity1" ] = value; } 
        } // Velocity1

        public IParameterDefinition Velocity1_Definition { get { return Definition.GetParameterDefinition( "Velocity1" ); } }
        #endregion // Velocity1

        #region Target2
        /// <summary>
        /// Valve drive module (pump mode signal 2)
        /// </summary>
        /// <remarks>
        /// [Module][Input] Pump mode signal 2.
        /// Data Type = Module
        /// </remarks>
        public IModuleReference Target2 
        { 
            // Target2, Position2 and Velocity2 mirror the signal 1 set under their own keys.
            get
            {
                IModuleReference parameterValue;
                if( TryGetValue( "Target2", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Target2" ] = value; } 
        } // Target2

        public IParameterDefinition Target2_Definition { get { return Definition.GetParameterDefinition( "Target2" ); } }
        #endregion // Target2

        #region Position2
        /// <summary>
        /// Pump mode valve position 2
        /// </summary>
        /// <remarks>
        /// [Input] Position for pump mode valve signal 2.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity Position2 
        { 
            get
            {
                Entities.Quantity parameterValue;
                if( TryGetValue( "Position2", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Position2" ] = value; } 
        } // Position2

        public IParameterDefinition Position2_Definition { get { return Definition.GetParameterDefinition( "Position2" ); } }
        #endregion // Position2

        #region Velocity2
        /// <summary>
        /// Pump mode valve velocity 2
        /// </summary>
        /// <remarks>
        /// [Input] Velocity for pump mode valve signal 2.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity Velocity2 
        { 
            get
            {
                Entities.Quantity parameterValue;
                if( TryGetValue( "Velocity2", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Velocity2" ] = value; } 
        } // Velocity2

        public IParameterDefinition Velocity2_Definition { get { return Definition.GetParameterDefinition( "Velocity2" ); } }
        #endregion // Velocity2

        #region Signal1
        /// <summary>
        /// IR Signal 1
        /// </summary>
        /// <remarks>
        /// [Input][Module] IR Signal 1.
        /// Data Type = ModuleReference
        /// </remarks>
        public IModuleReference Signal1 
        { 
            get
            {
                IModuleReference parameterValue;
                // Signal1 and Signal2 are module references like the targets, stored under
                // separate keys.
                if( TryGetValue( "Signal1", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Signal1" ] = value; } 
        } // Signal1

        public IParameterDefinition Signal1_Definition { get { return Definition.GetParameterDefinition( "Signal1" ); } }
        #endregion // Signal1

        #region Signal2
        /// <summary>
        /// IR Signal 2
        /// </summary>
        /// <remarks>
        /// [Input][Module] IR Signal 2.
        /// Data Type = ModuleReference
        /// </remarks>
        public IModuleReference Signal2 
        { 
            get
            {
                IModuleReference parameterValue;
                if( TryGetValue( "Signal2", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Signal2" ] = value; } 
        } // Signal2

        public IParameterDefinition Signal2_Definition { get { return Definition.GetParameterDefinition( "Signal2" ); } }
        #endregion // Signal2

        #region WaitTime
        /// <summary>
        /// Wait time
        /// </summary>
        /// <remarks>
        /// [Input] Wait time.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity WaitTime 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // WaitTime is returned as stored; no unit or range check happens in this class.
                if( TryGetValue( "WaitTime", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "WaitTime" ] = value; } 
        } // WaitTime

        public IParameterDefinition WaitTime_Definition { get { return Definition.GetParameterDefinition( "WaitTime" ); } }
        #endregion // WaitTime
    } // SetValveDriveSchedule
    #endregion // SetValveDriveSchedule
} // Telbezo.Palplus.Integration.Driver.Activities
