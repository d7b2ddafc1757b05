namespace Telbezo.Palplus.SampleLibrary.Execution
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// An activity deferred by Invoke; it runs in the activity scheduler's session when due.
    /// </summary>
    internal sealed class AsyncActivityCall : AsyncCallBase
    {
        private readonly IActivityData activity;

        public AsyncActivityCall(IActivityData activity, MachineObjectReference signal, Quantity time, IAsyncCallContext context)
            : base(activity.ActivityName, signal, time, context)
        {
            this.activity = activity;
        }

        protected override void DoInvoke(IActivitySession session)
        {
            this.Context.MachineAccess.ExecuteActivity(session, this.activity);
        }
    }
}
