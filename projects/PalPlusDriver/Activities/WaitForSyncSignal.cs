using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This activity waits until the named signal equals a logical "1", and then returns.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.Activity, "WaitForSyncSignal" )]
    public class WaitForSyncSignal : Activity, ILocalActivityExecution
    {
        /// <summary>
        /// This constructor is used by the IMachineInstance.CreateActivity() methods.
        /// </summary>
        public WaitForSyncSignal( IDirectExecutionSession directExecutionSession )
            : base( directExecutionSession )
        {
        }

        /// <summary>
        /// This constructor is used for scripting.
        /// </summary>
        internal WaitForSyncSignal( ActivityData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Constructor for use by the XML deserializer.
        /// </summary>
        public WaitForSyncSignal() 
        {
        }

        /// <summary>
        /// The type name for this activity.
        /// </summary>
        public static string TypeName
        {
            get { return "WaitForSyncSignal"; }
        }

        /// <summary>
        /// Defines the driver model metadata. This is same metadata defined in the middleware.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof ( WaitForSyncSignal ).GetCustomAttributes( typeof ( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// The device address of the signal to wait for.
        /// </summary>
		public IModuleReference Signal
		{
			get
			{
                IModuleReference value;
                if ( this.TryGetValue( "Signal", out value ) )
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
				this["Signal"] = value;
			}
		}

        /// <summary>
        /// Returns the parameter definition for the Signal parameter.  Required for GUI-only parameters.
        /// </summary>
        public IParameterDefinition Signal_Definition
        {
            get { return Definition.GetParameterDefinition( "Signal" ); }
        }
		#region ILocalActivityExecution Members
		void ILocalActivityExecution.Execute()
		{
            // Signal must be set. A null reference would throw on signal.Name before the wait
            // starts.
            IModuleReference signal = this.Signal;

			// The status is sent before blocking so the message is visible while waiting.
			ExecutionSession.SendStatusMessageByText( string.Format( "Waiting for Signal [{0}]", signal.Name ) );

            // The signal is resolved from its device address rather than its name, so the address
            // is what must match the machine object.
            MachineObjectReference mor = MachineObjectReference.FromAddress( signal.Address );

			( (IPalPlusDriverInternal) this.Driver ).SignalProcessor.WaitForSignal( mor, TimeSpan.FromMilliseconds( -1 ) );
		}
		#endregion
	}
}
