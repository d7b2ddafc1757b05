using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    #region GSTOperateSpeStationCartridgeHolder (Activity)
    /// <summary>
    /// Open or close the SPE Station Cartridge Holder
    /// </summary>
    /// <remarks>
    /// <b>Detailed Description: </b>This activity controls opening or closing of the SPE station cartridge holder module.
    /// </remarks>
    [DriverModelObject( DriverModelObjectType.Activity, "GSTOperateSpeStationCartridgeHolder" )]
    public class GSTOperateSpeStationCartridgeHolder : Implementation.Objects.Activities.Activity
    {
    #region Enums
    /// <summary>
    /// The numeric values are what Position stores, so Open must stay 0 and Closed 1 to keep
    /// existing stored values meaning the same.
    /// </summary>
    public enum PositionOptions
    {
    /// <summary>
    /// Open
    /// </summary>
    Open = 0, 

    /// <summary>
    /// Closed
    /// </summary>
    Closed = 1 
    } // PositionOptions
    #endregion // Enums


        #region Constructors
        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="directExecutionSession">Session used for direct execution.</param>
        public GSTOperateSpeStationCartridgeHolder( IDirectExecutionSession directExecutionSession ) : base( directExecutionSession )
        {
        } // GSTOperateSpeStationCartridgeHolder

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="dataObject">Data used to create the object.</param>
        internal GSTOperateSpeStationCartridgeHolder( PalPlusApi.ActivityData dataObject ) : base( dataObject )
        {
        } // GSTOperateSpeStationCartridgeHolder

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        public GSTOperateSpeStationCartridgeHolder()
        {
        } // GSTOperateSpeStationCartridgeHolder
        #endregion // Constructors

        #region Metadata
        /// <summary>
        /// Interaction Engine-specific type name for this object.
        /// </summary>
        public static string TypeName { get { return "GSTOperateSpeStationCartridgeHolder"; } }

        /// <summary>
        /// Internal class used to define object metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ( DriverModelObjectAttribute )typeof( GSTOperateSpeStationCartridgeHolder ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0]; } }
        #endregion // Metadata


        #region Target
        /// <summary>
        /// SPE Station Module
        /// </summary>
        /// <remarks>
        /// [Module][Input] The SPE Station Module
        /// Data Type = Module
        /// </remarks>
        public IModuleReference Target 
        { 
            get
            {
                IModuleReference parameterValue;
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

        #region Position
        /// <summary>
        /// Cartridge Holder Position
        /// </summary>
        /// <remarks>
        /// [Input][Enumeration] The position of the cartridge holder to move to.
        ///<br/>Options:
        ///<br/>- Open
        ///<br/>- Closed
        /// </remarks>
        public PositionOptions Position_Enum 
        { 
            // Parses the stored integer through its text form, e.g. 1 gives "1", which parses to
            // Closed.
            get
            {
                // With Position unset, ToString yields an empty string and Enum.Parse throws; an
                // integer with no named member parses without error to an unnamed value.
                return (PositionOptions)Enum.Parse( typeof( PositionOptions ), Position.ToString() ); 
            }

            // Writes through Position so both properties share the single "Position" key.
            set { Position = ( int )value; } 
        } // Position_Enum

        public int? Position 
        { 
            get
            {
                // Raw integer form of the holder position; Position_Enum is a typed view over the
                // same key.
                int parameterValue;
                if( TryGetValue( "Position", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Position" ] = value; } 
        } // Position

        public IParameterDefinition Position_Definition { get { return Definition.GetParameterDefinition( "Position" ); } }
        #endregion // Position
    } // GSTOperateSpeStationCartridgeHolder
    #endregion // GSTOperateSpeStationCartridgeHolder
} // Telbezo.Palplus.Integration.Driver.Activities
