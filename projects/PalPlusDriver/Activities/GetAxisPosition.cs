using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This activity allows you to retrieve the current position from an axis.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "GetAxisPosition" )]
    public class GetAxisPosition : Activity
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public GetAxisPosition( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal GetAxisPosition( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public GetAxisPosition() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "GetAxisPosition"; }
        }

        // Order and names of options must match option groups in PalPlus
        public enum AxisOptions { X = 1, Y, Z, V, W = 5 }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof ( GetAxisPosition ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }


        /// <summary>
        /// Enumerated version of Axis.  Convenience method for use in IronPython scripts.
        /// </summary>
        public AxisOptions Axis_Enum
        {
            get
            {
                // Axis must be set first, because a null Axis makes Enum.Parse throw on the empty
                // string.
                return (AxisOptions) Enum.Parse( typeof ( AxisOptions ), this.Axis.ToString() );
            }
            set
            {
                // This stores the numeric value, for example Z as 3.
                Axis = (int) value;
            }
        }

        /// <summary>
        /// The name of the axis to query.
        /// </summary>
		public int? Axis
		{
			get
			{
                int value;
                // Null is returned when no axis was given, so the query target is unset rather
                // than axis 0.
                if ( this.TryGetValue( "Axis", out value ) )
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
				this["Axis"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Axis parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Axis_Definition
        {
            get { return Definition.GetParameterDefinition( "Axis" ); }
        }
	}
}
