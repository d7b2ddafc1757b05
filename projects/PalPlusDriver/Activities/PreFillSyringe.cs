using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This activity does a full dispense and then an intake back into syringe in separate moves. This guarantees that there is no backlash in the syringe pump that could cause an issue when the syringe is intaking not just dispensing.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "PreFillSyringe" )]
    public class PreFillSyringe : Activity
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public PreFillSyringe( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal PreFillSyringe( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public PreFillSyringe() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "PreFillSyringe"; }
        }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // Index 0 is present because this class carries the DriverModelObject attribute.
            get { return typeof ( PreFillSyringe ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }

		/// <summary>
		/// This is the volume used for the dispense-then-intake pre-fill. Null means the parameter
		/// has not been set.
		/// </summary>
		public Quantity Volume
		{
			get
			{
                Quantity value;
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
				// This writes into the activity's named parameter store under "Volume". The key
				// must match the parameter name defined for PreFillSyringe.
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
