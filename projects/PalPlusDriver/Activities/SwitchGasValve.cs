using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This activity opens and closes a digital output based gas valve.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "SwitchGasValve" )]
    public class SwitchGasValve : Activity
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public SwitchGasValve( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal SwitchGasValve( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public SwitchGasValve() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "SwitchGasValve"; }
        }

        // Order and names of options must match option groups in PalPlus
        public enum PositionOptions { Closed = 0, Opened = 1 }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof ( SwitchGasValve ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }

		/// <summary>
		/// Target is the valve whose digital output is switched. Null means it was not given.
		/// </summary>
		public IModuleReference Target
		{
			get
			{
                IModuleReference value;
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
        /// Enumerated version of Position.  Convenience method for use in IronPython scripts.
        /// </summary>
        public PositionOptions Position_Enum
        {
            get
            {
                // Position must be set first, because a null Position makes Enum.Parse throw on
                // the empty string.
                return (PositionOptions) Enum.Parse( typeof ( PositionOptions ), this.Position.ToString() );
            }
            set
            {
                // This stores 0 for Closed and 1 for Opened.
                Position = (int) value;
            }
        }

		/// <summary>
		/// Null means no position was given. It does not default to Closed even though Closed is 0.
		/// </summary>
		public int? Position
		{
			get
			{
                int value;
                if ( this.TryGetValue( "Position", out value ) )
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
				this["Position"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Position parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Position_Definition
        {
            get { return Definition.GetParameterDefinition( "Position" ); }
        }
	}
}
