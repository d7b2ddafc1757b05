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
    /// For analyzing what minimum should be for [Axis]MoveCurrent
    /// Can only use during slowish movements and no acceleration.  
    /// Should analyze output (which puts multiplication of results into PalPlus Log File) with a spreadsheet.
    /// Creeps axis along at velocity and samples into listMonitorTorqueModeMoveCurrent, which then gets written out to
    /// the PalPlus Log File.
    /// Axis will be creeped a maximum of +1mm/-1mm from its initial position. Taking top 2 10ths of that range, samples 
    /// are spaced tenth of that total range. if 1 cm/s velocity, then 100 samples per second  
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "SampleRelativeTorqueModeMoveCurrent" )]
    public class SampleRelativeTorqueModeMoveCurrent : Activity
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public SampleRelativeTorqueModeMoveCurrent( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal SampleRelativeTorqueModeMoveCurrent( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public SampleRelativeTorqueModeMoveCurrent() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "SampleRelativeTorqueModeMoveCurrent"; }
        }

        // Order and names of options must match option groups in PalPlus
        public enum AxisOptions { X = 1, Y, Z, V, W = 5, R = 6, P = 7 }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof ( SampleRelativeTorqueModeMoveCurrent ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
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
                // This stores the numeric axis value, for example P as 7.
                Axis = (int) value;
            }
        }

        /// <summary>
        /// Axis to sample torque mode move current.
        /// </summary>
		public int? Axis
		{
			get
			{
                int value;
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

        /// <summary>
        /// The speed at which PalPlus will call GetTorqueMode to sample.
        /// </summary>
		public Quantity Velocity
		{
			get
			{
                Quantity value;
                // The class comment gives an example of 1 cm/s producing 100 samples per second.
                // Higher velocity therefore spaces the samples further apart in time.
                if ( this.TryGetValue( "Velocity", out value ) )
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
				this["Velocity"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Velocity parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Velocity_Definition
        {
            get { return Definition.GetParameterDefinition( "Velocity" ); }
        }
	}
}
