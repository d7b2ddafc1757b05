using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    #region SetStirrer (Activity)
    /// <summary>
    /// Set the stirring motor to the specified speed.
    /// </summary>
    /// <remarks>
    /// <b>Detailed Description: </b>Set the stirrer speed with an option to turn it on or off for OnTime and repeat every OffTime. The on/off cycle is repeated until a stop command is issued or until the instrument is shut down.
    /// </remarks>
    [DriverModelObject( DriverModelObjectType.Activity, "SetStirrer" )]
    public class SetStirrer : Implementation.Objects.Activities.Activity
    {
        #region Constructors
        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="directExecutionSession">Session used for direct execution.</param>
        public SetStirrer( IDirectExecutionSession directExecutionSession ) : base( directExecutionSession )
        {
        } // SetStirrer

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="dataObject">Data used to create the object.</param>
        internal SetStirrer( PalPlusApi.ActivityData dataObject ) : base( dataObject )
        {
        } // SetStirrer

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        public SetStirrer()
        {
        } // SetStirrer
        #endregion // Constructors

        #region Metadata
        /// <summary>
        /// Interaction Engine-specific type name for this object.
        /// </summary>
        public static string TypeName { get { return "SetStirrer"; } }

        /// <summary>
        /// Internal class used to define object metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ( DriverModelObjectAttribute )typeof( SetStirrer ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0]; } }
        #endregion // Metadata


        #region Stirrer
        /// <summary>
        /// Stirrer Module
        /// </summary>
        /// <remarks>
        /// [Module][Input] Module with motorized stirrer
        /// Data Type = Module
        /// </remarks>
        public IModuleReference Stirrer 
        { 
            // The stirrer module reference; null when the script has not supplied one.
            get
            {
                IModuleReference parameterValue;
                if( TryGetValue( "Stirrer", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Stirrer" ] = value; } 
        } // Stirrer

        public IParameterDefinition Stirrer_Definition { get { return Definition.GetParameterDefinition( "Stirrer" ); } }
        #endregion // Stirrer

        #region Speed
        /// <summary>
        /// Stirrer Speed
        /// </summary>
        /// <remarks>
        /// [Input] The rotational stirrer speed
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity Speed 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Speed is passed through untouched; this class applies no range or unit check.
                if( TryGetValue( "Speed", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Speed" ] = value; } 
        } // Speed

        public IParameterDefinition Speed_Definition { get { return Definition.GetParameterDefinition( "Speed" ); } }
        #endregion // Speed

        #region State
        /// <summary>
        /// Stirrer State
        /// </summary>
        /// <remarks>
        /// [Input] The on/off state of the stirrer.
        /// Data Type = Boolean
        /// </remarks>
        public bool? State 
        { 
            get
            {
                bool parameterValue;
                // Null means State was not supplied, which differs from an explicit false (off).
                if( TryGetValue( "State", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "State" ] = value; } 
        } // State

        public IParameterDefinition State_Definition { get { return Definition.GetParameterDefinition( "State" ); } }
        #endregion // State

        #region OnTime
        /// <summary>
        /// On Time
        /// </summary>
        /// <remarks>
        /// [Input] How long the stirrer stays on.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity OnTime 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // OnTime and OffTime together set the on/off cycle, which repeats until stopped or
                // shutdown; each may be null independently.
                if( TryGetValue( "OnTime", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "OnTime" ] = value; } 
        } // OnTime

        public IParameterDefinition OnTime_Definition { get { return Definition.GetParameterDefinition( "OnTime" ); } }
        #endregion // OnTime

        #region OffTime
        /// <summary>
        /// Off Time
        /// </summary>
        /// <remarks>
        /// [Input] How long the stirrer stays off.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity OffTime 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Off duration of each cycle, read under its own key.
                if( TryGetValue( "OffTime", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "OffTime" ] = value; } 
        } // OffTime

        public IParameterDefinition OffTime_Definition { get { return Definition.GetParameterDefinition( "OffTime" ); } }
        #endregion // OffTime
    } // SetStirrer
    #endregion // SetStirrer
} // Telbezo.Palplus.Integration.Driver.Activities
