namespace Telbezo.Palplus.SampleLibrary.Execution
{
    using System;
    using System.Globalization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.SampleLibrary.Implementation;

    /// <summary>
    /// A call deferred by the script's Invoke: it becomes due the given time after the given signal
    /// has occurred, or, without a signal, the given time after the Invoke.
    /// </summary>
    internal abstract class AsyncCallBase : IAsyncCall
    {
        private readonly MachineObjectReference signal;
        private readonly TimeSpan delay;
        private readonly DateTime created;
        private DateTime? dueTime;
        private Guid signalObjectId;

        protected AsyncCallBase(string name, MachineObjectReference signal, Quantity time, IAsyncCallContext context)
        {
            this.Name = name;
            this.signal = signal;
            this.delay = TimeSpan.FromSeconds(Math.Max(0, time.ValueSI));
            this.Context = context;
            this.created = DateTime.Now;
            if (signal == null)
            {
                this.dueTime = this.created + this.delay;
            }
        }

        public string Name { get; private set; }

        public IAsyncCallContext Context { get; private set; }

        /// <summary>
        /// Listens for the signal the call waits for (calls without a signal need not listen).
        /// </summary>
        public void Register(ISignalEventPublisher signalEventPublisher)
        {
            if (this.signal == null || signalEventPublisher == null)
            {
                return;
            }

            this.signalObjectId = this.signal.ObjectId;
            if (this.signalObjectId == Guid.Empty && this.Context.MachineAccess != null)
            {
                var signalObject = this.Context.MachineAccess.GetMachineObject(this.signal);
                if (signalObject != null)
                {
                    this.signalObjectId = signalObject.ObjectId;
                }
            }

            signalEventPublisher.SignalEventOccured += this.OnSignalEventOccured;
        }

        public bool IsDue()
        {
            var due = this.dueTime;
            return due.HasValue && DateTime.Now >= due.Value;
        }

        public void Invoke(IActivitySession session)
        {
            if (this.Context.ExecutionLogger != null)
            {
                this.Context.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Invoke: {0} (sample '{1}')", this.Name, this.Context.SampleId));
            }
            this.DoInvoke(session);
        }

        protected abstract void DoInvoke(IActivitySession session);

        private void OnSignalEventOccured(object sender, SignalEventArgs e)
        {
            // Only a signal after the Invoke counts; the call is due the delay after it.
            if (this.dueTime.HasValue || e.SignalEvent == null || e.SignalEvent.ObjectId != this.signalObjectId || e.SignalEvent.Timestamp < this.created)
            {
                return;
            }

            this.dueTime = e.SignalEvent.Timestamp + this.delay;
            ((ISignalEventPublisher)sender).SignalEventOccured -= this.OnSignalEventOccured;
        }
    }
}
