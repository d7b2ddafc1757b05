namespace Telbezo.Palplus.Integration.Driver.Direct
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Integration.Driver.Modules;

    /// <summary>
    /// Provides direct access to execution activities including robot and module reset.
    /// </summary>
    public interface IPalPlusDirectService
    {
        /// <summary>
        /// Triggered when then the session is no longer valid and needs to be closed.
        /// </summary>
        /// <seealso cref="IPalPlusDirectService.RequestActivityExecutionAbortForAllOpenSessions()"/>
        event EventHandler<DirectSessionEventArgs> OnSessionInvalidated;

        /// <summary>
        /// Creates an execution session..
        /// </summary>
        /// <param name="sessionName">The friendly name for the session and the logged name during the session log file.</param>
        /// <param name="resource">The robot head that should be used for the session.</param>
        /// <param name="throwErrorOnExecuteActivity">If true, the Robot Information Center Script UI Window will not open but an error will be thrown.</param>
        IDirectExecutionSession CreateExecutionSession(string sessionName, PalPlusResourceType resource, bool throwErrorOnExecuteActivity);

        /// <summary>
        /// Creates an execution session using default resource of <see cref="PalPlusResourceType.Left"/> and
        /// WillThrowErrorOnExecuteActivityIfActivityHasOpenDirectSession = false
        /// </summary>
        /// <param name="sessionName">The friendly name for the session and the logged name during the session log file.</param>
        IDirectExecutionSession CreateExecutionSession(string sessionName);

        /// <summary>
        /// Creates a validation session.
        /// </summary>
        /// <param name="sessionName">The friendly name for the session and the logged name during the session log file.</param>
        /// <param name="resource">The robot head that should be used for the session.</param>
        /// <param name="throwErrorOnExecuteActivity">If true, an error will be thrown if any missing parameter has been detected.</param>
        /// <param name="useOfflineServiceConfiguration">If true, you can validate planned samples/plate configuration but this all will be marked as offline pretend.</param>
        IDirectExecutionSession CreateValidationSession(string sessionName, PalPlusResourceType resource, bool throwErrorOnExecuteActivity, bool useOfflineServiceConfiguration);

        /// <summary>
        /// Gets all available activity definitions
        /// </summary>
        IEnumerable<IActivityDefinition> GetActivityDefinitions();

        /// <summary>
        /// Gets a specific activity definition.
        /// </summary>
        IActivityDefinition GetActivityDefinition(string activitaName);

        /// <summary>
        /// Applies the activity definition defaults.
        /// </summary>
        void ApplyActivityDefinitionDefaults(IActivity activity);

        /// <summary>
        /// Aborts execution of activities in all open direct sessions.
        /// </summary>
        void RequestActivityExecutionAbortForAllOpenSessions();

        /// <summary>
        /// Resets the instrument.
        /// </summary>
        bool Reset();

        /// <summary>
        /// Locks on/off module hardware to client side (host exe or dll).
        /// </summary>
        bool Lock(PalPlusResourceLockType lockType);

        /// <summary>
        /// Releases a lock taken with Lock.
        /// </summary>
        bool Unlock();

        /// <summary>
        /// Tells whether Lock would succeed for the given type.
        /// </summary>
        bool CanLock(PalPlusResourceLockType lockType);

        /// <summary>
        /// True while a lock is held.
        /// </summary>
        bool IsLocked { get; }

        /// <summary>
        /// If enabled then lock will be acquired automatically in debug session when activity has timed out.
        /// </summary>
        bool EnableAutomaticAcquireLockOfTimedOutActivityInDebugSession { get; set; } 

        /// <summary>
        /// Blocks until the input signal occurs or the timeout elapses.
        /// </summary>
        void WaitForSignal(InputSignal signal, TimeSpan timeout);

        /// <summary>
        /// Blocks until the input signal occurs, with no timeout.
        /// </summary>
        void WaitForSignal(InputSignal signal);

        /// <summary>
        /// Blocks until the output signal occurs or the timeout elapses.
        /// </summary>
        void WaitForSignal(OutputSignal signal, TimeSpan timeout);

        /// <summary>
        /// Blocks until the output signal occurs, with no timeout.
        /// </summary>
        void WaitForSignal(OutputSignal signal);
    }

    /// <summary>
    /// Extends the <see cref="IPalPlusDirectService"/> by several features available only in process driver hosting.
    /// </summary>
    public interface IPalPlusOfflineDirectService : IPalPlusDirectService
    {
        /// <summary>
        /// Gets or sets the time which will pass before an direct execution activity is finished in offline mode.
        /// </summary>
        TimeSpan? ActivityExecutionSimulationDelayTime { get; set; }
    }
}
