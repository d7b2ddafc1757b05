using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    #region StartSpmeDesorb (Activity)
    /// <summary>
    /// Desorb a SPME fiber in the solvent trap
    /// </summary>
    /// <remarks>
    /// <b>Detailed Description: </b>This activity drives the solvent and also extends the fiber and lowers it into the trap.
    /// </remarks>
    [DriverModelObject( DriverModelObjectType.Activity, "StartSpmeDesorb" )]
    public class StartSpmeDesorb : Implementation.Objects.Activities.Activity
    {
        #region Constructors
        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="directExecutionSession">Session used for direct execution.</param>
        public StartSpmeDesorb( IDirectExecutionSession directExecutionSession ) : base( directExecutionSession )
        {
        } // StartSpmeDesorb

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="dataObject">Data used to create the object.</param>
        internal StartSpmeDesorb( PalPlusApi.ActivityData dataObject ) : base( dataObject )
        {
        } // StartSpmeDesorb

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        public StartSpmeDesorb()
        {
        } // StartSpmeDesorb
        #endregion // Constructors

        #region Metadata
        /// <summary>
        /// Interaction Engine-specific type name for this object.
        /// </summary>
        public static string TypeName { get { return "StartSpmeDesorb"; } }

        /// <summary>
        /// Internal class used to define object metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ( DriverModelObjectAttribute )typeof( StartSpmeDesorb ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0]; } }
        #endregion // Metadata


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
                // The solvent trap module; null when not supplied.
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
                // Speed into the septum; not validated here.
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
                // Depth into the trap; not validated here.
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
    } // StartSpmeDesorb
    #endregion // StartSpmeDesorb
} // Telbezo.Palplus.Integration.Driver.Activities
