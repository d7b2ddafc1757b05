using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    #region VortexVial (Activity)
    /// <summary>
    /// Use the vortex mixer to vortex vials in the labware module. The vial location within the labware module may be set.
    /// </summary>
    /// <remarks>
    /// <b>Detailed Description: </b>1) This activity will take the labware module containing the vial to be vortexed and move it onto the vortex locator plate. 2) The Vortex Lock door will then close, 3) the vortexer motor will operate at the commanded speed for the commanded time and will then stop; 4) the lock door opens and the labware module with the vortexed vial is replaced onto its grid position.
    /// </remarks>
    [DriverModelObject( DriverModelObjectType.Activity, "VortexVial" )]
    public class VortexVial : Implementation.Objects.Activities.Activity
    {
        #region Constructors
        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="directExecutionSession">Session used for direct execution.</param>
        public VortexVial( IDirectExecutionSession directExecutionSession ) : base( directExecutionSession )
        {
        } // VortexVial

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        /// <param name="dataObject">Data used to create the object.</param>
        internal VortexVial( PalPlusApi.ActivityData dataObject ) : base( dataObject )
        {
        } // VortexVial

        /// <summary>
        /// This constructor is required by the core framework for object creation and should not be used.
        /// </summary>
        public VortexVial()
        {
        } // VortexVial
        #endregion // Constructors

        #region Metadata
        /// <summary>
        /// Interaction Engine-specific type name for this object.
        /// </summary>
        public static string TypeName { get { return "VortexVial"; } }

        /// <summary>
        /// Internal class used to define object metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ( DriverModelObjectAttribute )typeof( VortexVial ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0]; } }
        #endregion // Metadata


        #region Source
        /// <summary>
        /// Source for the vials to be vortexed
        /// </summary>
        /// <remarks>
        /// [Default to storageDrawer.rack][Input][Module] the labware module containing the vials to be vortexed. If no module is provided, the source of the first vial found is used.
        /// Data Type = Module
        /// </remarks>
        public IModuleReference Source 
        { 
            get
            {
                IModuleReference parameterValue;
                // Null means no source was given; per the remarks the source of the first vial
                // found is then used.
                if( TryGetValue( "Source", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Source" ] = value; } 
        } // Source

        public IParameterDefinition Source_Definition { get { return Definition.GetParameterDefinition( "Source" ); } }
        #endregion // Source

        #region VortexMixerSpeed
        /// <summary>
        /// Vortex Mixer Speed
        /// </summary>
        /// <remarks>
        /// [Input] The rotational speed of the vortex mixer in rpm.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity VortexMixerSpeed 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Speed in rpm per the remarks; not converted or checked here.
                if( TryGetValue( "VortexMixerSpeed", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "VortexMixerSpeed" ] = value; } 
        } // VortexMixerSpeed

        public IParameterDefinition VortexMixerSpeed_Definition { get { return Definition.GetParameterDefinition( "VortexMixerSpeed" ); } }
        #endregion // VortexMixerSpeed

        #region VortexMixer
        /// <summary>
        /// Vortex Mixer Module.
        /// </summary>
        /// <remarks>
        /// [Module][Input] If unspecified, enough information should be provided to find the unique vortex mixer module compatible with the labware module.
        /// Data Type = Module
        /// </remarks>
        public IModuleReference VortexMixer 
        { 
            get
            {
                IModuleReference parameterValue;
                // Null leaves the mixer to be resolved from other inputs, which must identify a
                // unique compatible module.
                if( TryGetValue( "VortexMixer", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "VortexMixer" ] = value; } 
        } // VortexMixer

        public IParameterDefinition VortexMixer_Definition { get { return Definition.GetParameterDefinition( "VortexMixer" ); } }
        #endregion // VortexMixer

        #region Time
        /// <summary>
        /// Vortex Time
        /// </summary>
        /// <remarks>
        /// [Input] The length of time to leave the vial on the vortex mixer, not including the lid opening delays.
        /// Data Type = Quantity
        /// </remarks>
        public Entities.Quantity Time 
        { 
            get
            {
                Entities.Quantity parameterValue;
                // Time on the mixer, excluding lid opening delays.
                if( TryGetValue( "Time", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "Time" ] = value; } 
        } // Time

        public IParameterDefinition Time_Definition { get { return Definition.GetParameterDefinition( "Time" ); } }
        #endregion // Time

        #region LeaveDrawerOpen
        /// <summary>
        /// Leave drawer open
        /// </summary>
        /// <remarks>
        /// [Default to false][Advanced][Input] Set to true to leave the drawer open after placing the labware back in the drawer.
        /// Data Type = Boolean
        /// </remarks>
        public bool? LeaveDrawerOpen 
        { 
            get
            {
                bool parameterValue;
                // Null is distinct from false, although the remarks give false as the default.
                if( TryGetValue( "LeaveDrawerOpen", out parameterValue ) )
                {
                    return parameterValue; 
                }
                return null; 
            }

            set { this[ "LeaveDrawerOpen" ] = value; } 
        } // LeaveDrawerOpen

        public IParameterDefinition LeaveDrawerOpen_Definition { get { return Definition.GetParameterDefinition( "LeaveDrawerOpen" ); } }
        #endregion // LeaveDrawerOpen
    } // VortexVial
    #endregion // VortexVial
} // Telbezo.Palplus.Integration.Driver.Activities
