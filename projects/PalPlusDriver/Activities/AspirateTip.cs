using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    #region AspirateTip (Activity)
    /// <summary>
    /// Aspirate a specific volume from the current tip using the current syringe configuration.
    /// </summary>
    /// <remarks>
    /// <b>Detailed Description: </b>Aspirate a specific volume from the current tip using the current syringe configuration.
    /// </remarks>
    [DriverModelObject( DriverModelObjectType.Activity, "AspirateTip" )]
    public class AspirateTip : Implementation.Objects.Activities.Activity
    {
        #region Constructors
        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="directExecutionSession">Session used for direct execution.</param>
        public AspirateTip( IDirectExecutionSession directExecutionSession ) : base( directExecutionSession )
        {
        } // AspirateTip

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="dataObject">Data used to create the object.</param>
        internal AspirateTip( PalPlusApi.ActivityData dataObject ) : base( dataObject )
        {
        } // AspirateTip

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        public AspirateTip()
        {
        } // AspirateTip
        #endregion // Constructors

        #region Metadata
        /// <summary>
        /// Interaction Engine-specific type name for this object.
        /// </summary>
        public static string TypeName { get { return "AspirateTip"; } }

        /// <summary>
        /// Internal class used to define object metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ( DriverModelObjectAttribute )typeof( AspirateTip ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0]; } }
        #endregion // Metadata


        #region Volume
        /// <summary>
        /// Volume
        /// </summary>
        /// <remarks>
        /// [Input] The volume to aspirate.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity Volume 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Volume is returned as stored; this class does not check it against the syringe
                // configuration.
                if( TryGetValue( "Volume", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Volume" ] = value; } 
        } // Volume

        public IParameterDefinition Volume_Definition { get { return Definition.GetParameterDefinition( "Volume" ); } }
        #endregion // Volume

        #region FlowRate
        /// <summary>
        /// Flow Rate
        /// </summary>
        /// <remarks>
        /// [Input] The flow rate to aspirate at. This represents the flow rate during the aspiration phase of the activity and does not affect the other phases of aspiration.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity FlowRate 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Applies only to the aspiration phase, not the other phases.
                if( TryGetValue( "FlowRate", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "FlowRate" ] = value; } 
        } // FlowRate

        public IParameterDefinition FlowRate_Definition { get { return Definition.GetParameterDefinition( "FlowRate" ); } }
        #endregion // FlowRate

        #region PullupDelay
        /// <summary>
        /// Post-Aspirate Delay Time
        /// </summary>
        /// <remarks>
        /// [Default to 0 s][Advanced][Input] The length of time to delay after aspirating the specified volume.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity PullupDelay 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Null means not supplied, which the remarks say defaults to 0 s.
                if( TryGetValue( "PullupDelay", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "PullupDelay" ] = value; } 
        } // PullupDelay

        public IParameterDefinition PullupDelay_Definition { get { return Definition.GetParameterDefinition( "PullupDelay" ); } }
        #endregion // PullupDelay

        #region TrackLiquidLevel
        /// <summary>
        /// Use Liquid Level
        /// </summary>
        /// <remarks>
        /// [Advanced][Input] The syringe will use liquid level detection to locate the liquid surface and follow it while aspirating.
        /// Data Type = Boolean
        /// </remarks>
        public bool? TrackLiquidLevel 
        { 
            get
            {
                bool parameterValue;
                // Null is distinct from false; the getter picks no default.
                if( TryGetValue( "TrackLiquidLevel", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "TrackLiquidLevel" ] = value; } 
        } // TrackLiquidLevel

        public IParameterDefinition TrackLiquidLevel_Definition { get { return Definition.GetParameterDefinition( "TrackLiquidLevel" ); } }
        #endregion // TrackLiquidLevel
    } // AspirateTip
    #endregion // AspirateTip
} // Telbezo.Palplus.Integration.Driver.Activities
