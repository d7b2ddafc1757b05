/*
 * Holds a status message given at construction and, when the deferred SetStatus call comes due,
 * emits it through the machine access of the call's context.
 */
namespace Telbezo.Palplus.SampleLibrary.Execution
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// A status message deferred by Invoke(activity=SetStatus(...)); it is emitted when due.
    /// </summary>
    internal sealed class AsyncSetStatusCall : AsyncCallBase
    {
        private readonly StatusMessage statusMessage;

        /// <summary>
        /// The signal and time go to the base class together with the call name SetStatus; only the
        /// message itself is kept here.
        /// </summary>
        public AsyncSetStatusCall(StatusMessage statusMessage, MachineObjectReference signal, Quantity time, IAsyncCallContext context)
            : base("SetStatus", signal, time, context)
        {
            this.statusMessage = statusMessage;
        }

        protected override void DoInvoke(IActivitySession session)
        {
            this.Context.MachineAccess.EmitStatusMessage(this.statusMessage);
        }
    }
}
