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
    /// Returns the actual volume for the specified syringe.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "GetActualVolume" )]
    public class GetActualVolume : Activity
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public GetActualVolume( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal GetActualVolume( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public GetActualVolume() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "GetActualVolume"; }
        }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof ( GetActualVolume ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// The name of the temporary syringe object.
        /// </summary>
		public IModuleReference Target
		{
			get
			{
                IModuleReference value;
                // Target and Index together identify which syringe table entry is read.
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
        /// The index into the table of syringes of the syringe from which we want the info.
        /// </summary>
		public int? Index
		{
			get
			{
                int value;
                // Null means no index was given, which is distinct from index 0.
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
	}
}
