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
    /// This activity sets the ActualVolume entry in the syringe table for the specified syringe.  The syringe must have been calibrated using 5uL and 10uL volumes, using a properly weighed empty vial.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "SetActualVolume" )]
    public class SetActualVolume : Activity
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public SetActualVolume( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal SetActualVolume( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public SetActualVolume() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "SetActualVolume"; }
        }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof ( SetActualVolume ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// The name of the temporary syringe object.
        /// </summary>
		public IModuleReference Target
		{
			get
			{
                IModuleReference value;
                // Target names the temporary syringe object. Null means it was not given.
                if ( this.TryGetValue( "Target", out value ) )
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
				this["Target"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Target parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get { return Definition.GetParameterDefinition( "Target" ); }
        }

        /// <summary>
        /// The index into the table of syringes of the syringe we are calibrating.
        /// </summary>
		public int? Index
		{
			get
			{
                int value;
                // Index selects the row in the syringe table whose ActualVolume is overwritten.
                // Null means it was not given, not row 0.
                if ( this.TryGetValue( "Index", out value ) )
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
				this["Index"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Index parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Index_Definition
        {
            get { return Definition.GetParameterDefinition( "Index" ); }
        }

        /// <summary>
        /// The new value for the syringe.
        /// </summary>
		public Quantity Volume
		{
			get
			{
                Quantity value;
                // This Volume becomes the new ActualVolume entry. It only makes sense after the 5
                // uL and 10 uL calibration described on the class.
                if ( this.TryGetValue( "Volume", out value ) )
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
				this["Volume"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Volume parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Volume_Definition
        {
            get { return Definition.GetParameterDefinition( "Volume" ); }
        }
	}
}
