using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    #region PulsedSpmeConditioning (Activity)
    /// <summary>
    /// Condition a SPME fiber in the heated fiber station at a set frequency for a given total time
    /// </summary>
    /// <remarks>
    /// <b>Detailed Description: </b>When the Conditioner activity is used, there is no predetermined rate at which fibers should be conditioned. Sometimes conditioning needs to be performed for an integrated number of times. Fiber conditioning is normally performed in a periodic fashion (for example every sixth run, for 5 runs). This activity is used in conditioning a fiber only after certain types of samples or a certain type of assay. PulsedSpmeConditioning allows the heating/desorption frequency to be set.
    /// </remarks>
    [DriverModelObject( DriverModelObjectType.Activity, "PulsedSpmeConditioning" )]
    public class PulsedSpmeConditioning : Implementation.Objects.Activities.Activity
    {
        #region Constructors
        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="directExecutionSession">Session used for direct execution.</param>
        public PulsedSpmeConditioning( IDirectExecutionSession directExecutionSession ) : base( directExecutionSession )
        {
        } // PulsedSpmeConditioning

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="dataObject">Data used to create the object.</param>
        internal PulsedSpmeConditioning( PalPlusApi.ActivityData dataObject ) : base( dataObject )
        {
        } // PulsedSpmeConditioning

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        public PulsedSpmeConditioning()
        {
        } // PulsedSpmeConditioning
        #endregion // Constructors

        #region Metadata
        /// <summary>
        /// Interaction Engine-specific type name for this object.
        /// </summary>
        public static string TypeName { get { return "PulsedSpmeConditioning"; } }

        /// <summary>
        /// Internal class used to define object metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ( DriverModelObjectAttribute )typeof( PulsedSpmeConditioning ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0]; } }
        #endregion // Metadata


        #region ConditioningTime
        /// <summary>
        /// Set Fiber Conditioning Duration
        /// </summary>
        /// <remarks>
        /// [Input] The time to condition the fiber.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity ConditioningTime 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Total conditioning time, read alongside PulseDuration and PauseDuration; this
                // class checks no relation among the three.
                if( TryGetValue( "ConditioningTime", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "ConditioningTime" ] = value; } 
        } // ConditioningTime

        public IParameterDefinition ConditioningTime_Definition { get { return Definition.GetParameterDefinition( "ConditioningTime" ); } }
        #endregion // ConditioningTime

        #region PulseDuration
        /// <summary>
        /// Pulse Duration
        /// </summary>
        /// <remarks>
        /// [Input] The duration of a pulse.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity PulseDuration 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Length of each heating pulse.
                if( TryGetValue( "PulseDuration", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "PulseDuration" ] = value; } 
        } // PulseDuration

        public IParameterDefinition PulseDuration_Definition { get { return Definition.GetParameterDefinition( "PulseDuration" ); } }
        #endregion // PulseDuration

        #region PauseDuration
        /// <summary>
        /// Pause Duration
        /// </summary>
        /// <remarks>
        /// [Input] The duration between pulses.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity PauseDuration 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Gap between pulses; with PulseDuration it sets the pulse frequency.
                if( TryGetValue( "PauseDuration", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "PauseDuration" ] = value; } 
        } // PauseDuration

        public IParameterDefinition PauseDuration_Definition { get { return Definition.GetParameterDefinition( "PauseDuration" ); } }
        #endregion // PauseDuration

        #region Target
        /// <summary>
        /// Target Module
        /// </summary>
        /// <remarks>
        /// [Module][Input] The solvent trap containing the fibers to be desorbed.
        /// Data Type = Module
        /// </remarks>
        public IModuleReference Target 
        { 
            get
            {
                IModuleReference parameterValue;
                // Same key name as in StartSpmeDesorb, but each activity stores its own values.
                if( TryGetValue( "Target", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Target" ] = value; } 
        } // Target

        public IParameterDefinition Target_Definition { get { return Definition.GetParameterDefinition( "Target" ); } }
        #endregion // Target

        #region PenetrationSpeed
        /// <summary>
        /// Penetration Speed
        /// </summary>
        /// <remarks>
        /// [Input] The speed that the tool will be driven into the septum into the inside of the solvent trap.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity PenetrationSpeed 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Speed into the septum; passed through without validation.
                if( TryGetValue( "PenetrationSpeed", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "PenetrationSpeed" ] = value; } 
        } // PenetrationSpeed

        public IParameterDefinition PenetrationSpeed_Definition { get { return Definition.GetParameterDefinition( "PenetrationSpeed" ); } }
        #endregion // PenetrationSpeed

        #region FiberPenetrationDepth
        /// <summary>
        /// Fiber Penetration Depth
        /// </summary>
        /// <remarks>
        /// [Input] The depth the fiber is penetrated into the solvent trap.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity FiberPenetrationDepth 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Depth into the solvent trap; passed through without validation.
                if( TryGetValue( "FiberPenetrationDepth", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "FiberPenetrationDepth" ] = value; } 
        } // FiberPenetrationDepth

        public IParameterDefinition FiberPenetrationDepth_Definition { get { return Definition.GetParameterDefinition( "FiberPenetrationDepth" ); } }
        #endregion // FiberPenetrationDepth
    } // PulsedSpmeConditioning
    #endregion // PulsedSpmeConditioning
} // Telbezo.Palplus.Integration.Driver.Activities
