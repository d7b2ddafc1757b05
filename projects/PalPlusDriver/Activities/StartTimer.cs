/*
 * Declares a "StartTimer" activity that keeps its Timer number in the base value store and also
 * runs itself locally through ILocalActivityExecution. Execute checks that Timer is set and
 * reports the start to the session. It then creates a TimerWaitHandler for that number, registers
 * it in the shared static Timers table and starts it.
 */
using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "StartTimer")]
    public class StartTimer : Implementation.Objects.Activities.Activity, Direct.ILocalActivityExecution
    {
        public StartTimer(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal StartTimer(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Starts the Timer Activity
        /// </summary>
        public StartTimer() { }

        #region Type
        public new static string TypeName { get { return "StartTimer"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(StartTimer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type


        #region Parameters
        /// <summary>
        /// Description for the Timer field of type (i32), usage types = In
        /// </summary>
        public int? Timer
        {
            get
            {
                 int value;
                 if(TryGetValue("Timer", out value))
                    return value;

                 return null;
            }
            set { this["Timer"] = value; }
        } 
        public IParameterDefinition Timer_Definition 
        {   
            get { return Definition.GetParameterDefinition("Timer"); }
        }
        #endregion Parameters

        /// <summary>
        /// Implemented explicitly, so it is reachable only through a Direct.ILocalActivityExecution
        /// reference, not as a public method of StartTimer.
        /// </summary>
        void Direct.ILocalActivityExecution.Execute()
        {
            if (!Timer.HasValue)
                 throw new InvalidOperationException("Timer not set");
            var i = Timer.Value;

            ExecutionSession.SendStatusMessageByText(string.Format("Starting Timer [{0}]", i));

            TimerWaitHandler  timer = new TimerWaitHandler(i);
            // Registration comes before Start, so the handler can already be found by its number
            // (for example 5, under Timers[5]) once it begins running.
            TimerWaitHandler.Timers[i] = timer;
            timer.Start();
        }
    }
}
