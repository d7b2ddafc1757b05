using System.Threading;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This activity waits for a specified amount of time, then will return.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "Wait" )]
    public class Wait : Activity, ILocalActivityExecution
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public Wait( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal Wait( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public Wait() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "Wait"; }
        }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof ( Wait ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// The amount of time to wait.
        /// </summary>
		public Quantity Time
		{
			get
			{
                Quantity value;
                if ( this.TryGetValue( "Time", out value ) )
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
				this["Time"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Time parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Time_Definition
        {
            get { return Definition.GetParameterDefinition( "Time" ); }
        }
		#region ILocalActivityExecution Members
		void ILocalActivityExecution.Execute()
		{
            // Time must be set before executing. A null Time would throw at ToTimeSpan below
            // before any waiting happens.
            Quantity duration = this.Time;

			// The status text is sent before sleeping so the wait is reported while it is in
			// progress, not after it.
			ExecutionSession.SendStatusMessageByText( string.Format( "Waiting {0}", duration ) );
			// This blocks the executing thread for the whole duration, with no cancellation check
			// during the sleep.
			Thread.Sleep( duration.ToTimeSpan() );
		}
		#endregion
	}
}
