using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;

namespace Telbezo.Palplus.Scheduler.Execution
{
    public class ActivityScheduler : IActivityScheduler
    {
        private readonly Logger logger = LogManager.GetLogger(typeof(ActivityScheduler).FullName);

        private readonly IMachineLayerAccess machineAccess;

        private readonly SafeList<IAsyncCall> asyncCalls = new SafeList<IAsyncCall>();

        private Clock clock;
        private IActivitySession activitySession;
        private readonly ISignalEventPublisher signalEventPublisher;
        private bool abortRequested;

        public ActivityScheduler(IMachineLayerAccess machineLayerAccess, ISignalEventPublisher signalEventPublisher)
        {
            machineAccess = machineLayerAccess;
            this.signalEventPublisher = signalEventPublisher;
        }

        /// <summary>
        /// Do all the processing necessary to start this activity scheduler.
        /// </summary>
        public void Startup()
        {
            // Startup runs only once: a non-null clock means the session and timer already exist,
            // so a second call opens no second session.
            if (clock != null)
            {
                return;
            }

            // The session is opened before the clock exists and is handed to every due call, so
            // Startup must come before any Add.
            activitySession = machineAccess.BeginActivitySession(MachineAccessHelper.SchedulerClientId, RobotResources.All, "ActivityScheduler session");

            // use polling for now because samples are not signalled now
            clock = new Clock("ActivityScheduler", allowReentrance: false, tickInterval: 500);
            // The timer is wired up here but not started; it starts only when Run is reached
            // through Add.
            clock.Tick += OnTimeIntervalElapsed;
        }

        /// <summary>
        /// Perform all the necessary steps to shut-down this activity scheduler. 
        /// </summary>
        public void Shutdown()
        {
            if (clock == null)
            {
                return;
            }

            // The clock is stopped before the session is disposed, so a later tick cannot invoke a
            // call on a disposed session.
            clock.Dispose();
            clock = null;

            activitySession.Dispose();
            IsRunning = false;

            logger.Info(string.Format("Activity Scheduler shutdown at {0}.", DateTime.Now.ToLongTimeString()));
        }

        /// <summary>
        /// Indicates whether this activity scheduler is active, i.e. scans the call list in regular intervals and executes calls
        /// for which the predicate to run (i.e. IsDue()) is met.
        /// </summary>
        public bool IsRunning
        {
            get;
            private set;
        }

        /// <summary>
        /// Adds an asynchronous call to the list of pending calls and starts the activity scheduler if not already running.
        /// </summary>
        /// <param name="call">The call to add.</param>
        public void Add(IAsyncCall call)
        {
            // A call is registered with the signal publisher before it is listed, so it can
            // already take signals when the timer first tests it.
            call.Register(signalEventPublisher);
            asyncCalls.Add(call);
            // Add throws if Startup has not run, because Run starts the clock, which is still
            // null.
            Run();
        }

        public int RemoveAll(Predicate<IAsyncCall> predicate)
        {
            return asyncCalls.RemoveAll(predicate);
        }

        public void Clear()
        {
            asyncCalls.Clear();
        }

        private void OnTimeIntervalElapsed(object sender, EventArgs e)
        {
            // The timer works on a snapshot, so calls added or removed while it runs cannot break
            // the loop over the list.
            var activities = asyncCalls.ToList();
            var dueActivities = new List<IAsyncCall>();

            foreach (var asyncCall in activities)
            {
                logger.Debug("Invoke(activity={0}) IsDue={1}", asyncCall.Name, asyncCall.IsDue());

                // IsDue is evaluated twice per call here; a call that becomes due between the log
                // line and this test is still handled.
                if (asyncCall.IsDue())
                {
                    // A due call leaves the list before it is invoked, so it runs at most once,
                    // even if it fails.
                    asyncCalls.Remove(asyncCall);
                    dueActivities.Add(asyncCall);
                }
            }

            foreach (var due in dueActivities)
            {
                try
                {
                    due.Invoke(activitySession);
                }
                catch (PalActivityRuntimeError ex)
                {
                    logger.ErrorException(string.Format("Runtime error while running activity '{1}': {0}", ex.Message, due.Name), ex);
                    // After a runtime or state error, the remaining due calls still run; the failed
                    // call is already off the list and is not added back.
                }
                catch (PalIllegalStateException ex)
                {
                    logger.ErrorException(string.Format("An error occured when invoking activity '{0}: {1}'", due.Name, ex.Message), ex);
                }
            }

            // The timer pauses only when the snapshot was empty; a tick that found calls keeps it
            // running for at least one more tick.
            if (activities.Count == 0)
            {
                Pause();
            }
        }

        private void Run()
        {
            // IsRunning keeps Run from restarting the clock and logging again on every Add.
            if (IsRunning)
            {
                return;
            }
            IsRunning = true;
            clock.Start();

            logger.Info(string.Format("Activity Scheduler started at {0}.", DateTime.Now.ToLongTimeString()));
        }

        private void Pause()
        {
            clock.Stop();
            IsRunning = false;

            logger.Info(string.Format("Activity Scheduler paused at {0}.", DateTime.Now.ToLongTimeString()));
        }
    }
}
