/*
 * Routes the sample library's machine layer calls to the client API's services and keeps two
 * pieces of state: a cache of machine objects and, per client id, the activity sessions opened
 * through it. Reads fill the cache; saves and the data service's change event remove entries, and
 * the event is then passed on to the registered observers. BeginActivitySession records each
 * session and returns a wrapper whose Dispose removes it again, which is how AbortActivity finds
 * the sessions to abort. Only the data service is required. Calls needing a missing service either
 * do nothing (status messages) or throw PalInvalidOperationException (activities, data logging).
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NLog;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using Telbezo.Palplus.SampleLibrary.Implementation;

    /// <summary>
    /// <see cref="IMachineLayerAccess"/> over the machine services of the client API: objects and
    /// descriptions come from the data service (objects are cached until they change), activities
    /// run in activity sessions of the execution service, status messages and data logging go to
    /// the status service. On the robot itself the local service is given as well; it aborts the
    /// robot's activities.
    /// </summary>
    public class MachineLayerAccess : IMachineLayerAccess
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.MachineLayerAccess");

        private readonly IMachineDataService dataService;
        private readonly IMachineExecutionService executionService;
        private readonly IMachineStatusService statusService;
        private readonly IMachineLocalService localService;
        /// <summary>
        /// Filled by GetMachineObject. Single entries are removed by SaveMachineObject and by
        /// change events; the whole cache is cleared by ClearCache or a change event without an
        /// object.
        /// </summary>
        private readonly MachineObjectDataCache machineObjectCache = new MachineObjectDataCache();
        /// <summary>
        /// Guarded by locking the list itself; it never holds the same observer twice.
        /// </summary>
        private readonly List<IMachineObjectObserver> observers = new List<IMachineObjectObserver>();
        /// <summary>
        /// Maps a client id to its open sessions, guarded by locking the dictionary. Forget removes
        /// a client as soon as its last session is gone, so no entry holds an empty list.
        /// </summary>
        private readonly Dictionary<Guid, List<IActivitySession>> sessions = new Dictionary<Guid, List<IActivitySession>>();

        /// <param name="dataService">The machine's data service; required.</param>
        /// <param name="executionService">The execution service; null where no activities run (e.g. only validation).</param>
        /// <param name="statusService">The status service; null where no status is shown.</param>
        /// <param name="localService">The local service, on the robot itself only; else null.</param>
        public MachineLayerAccess(IMachineDataService dataService, IMachineExecutionService executionService, IMachineStatusService statusService, IMachineLocalService localService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            this.dataService = dataService;
            this.executionService = executionService;
            this.statusService = statusService;
            this.localService = localService;
            // Subscribing here means the cache drops stale entries and observers are told whenever
            // the data service reports a change.
            this.dataService.MachineObjectChanged += this.OnMachineObjectChanged;
        }

        public MachineObjectDataCache MachineObjectCache
        {
            get { return this.machineObjectCache; }
        }

        public void ClearCache()
        {
            this.machineObjectCache.Clear();
        }

        public IMachineObjectData GetMachineObject(MachineObjectReference machineObjectReference)
        {
            return this.GetMachineObject(machineObjectReference, false);
        }

        /// <summary>
        /// Returns the object the reference names (from the cache unless bypassed); null when there
        /// is none.
        /// </summary>
        public IMachineObjectData GetMachineObject(MachineObjectReference machineObjectReference, bool bypassCache)
        {
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            // With bypassCache the cache is not read, and the flag is also passed to the data
            // service. The object fetched is still added to the cache.
            if (!bypassCache)
            {
                var cached = this.machineObjectCache.GetMachineObject(machineObjectReference);
                if (cached != null)
                {
                    return cached;
                }
            }

            var machineObject = this.dataService.GetMachineObject(machineObjectReference, ParameterFragment.All, bypassCache);
            if (machineObject != null)
            {
                this.machineObjectCache.Add(machineObject);
            }
            return machineObject;
        }

        public IMachineObjectData GetMachineObjectByName(string name)
        {
            var machineObjects = this.dataService.GetMachineObjectByName(name);
            // When several objects share the name, only the first is returned. A null result from
            // the service gives null, and so does an empty result.
            return machineObjects == null ? null : machineObjects.FirstOrDefault();
        }

        public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference, ParameterFragment parameterFragment, bool recurse)
        {
            return this.dataService.GetMachineObjects(descriptionReference, parameterFragment, recurse);
        }

        public IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference)
        {
            return this.dataService.GetMachineObjectPath(reference);
        }

        public IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
        {
            return this.dataService.GetMachineObjectDescription(descriptionName);
        }

        public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
        {
            return this.dataService.GetMachineObjectDescriptions();
        }

        /// <summary>
        /// Returns the machine objects with the robot arm capability.
        /// </summary>
        public IEnumerable<IMachineObjectData> GetRobotArms()
        {
            // Recursive lookup by the robot arm capability, with all parameters loaded.
            return this.dataService.GetMachineObjects(MachineObjectReference.FromCapability(Capabilities.IRobotArm), ParameterFragment.All, true);
        }

        public void RegisterMachineObjectObserver(IMachineObjectObserver machineObjectObserver)
        {
            if (machineObjectObserver == null)
            {
                throw new ArgumentNullException("machineObjectObserver");
            }

            lock (this.observers)
            {
                // Registering the same observer again has no effect, so each change reaches it
                // once.
                if (!this.observers.Contains(machineObjectObserver))
                {
                    this.observers.Add(machineObjectObserver);
                }
            }
        }

        public void UnregisterMachineObjectObserver(IMachineObjectObserver machineObjectObserver)
        {
            lock (this.observers)
            {
                // Removing an observer that was never registered is ignored by List.Remove.
                this.observers.Remove(machineObjectObserver);
            }
        }

        public ICapabilityDescriptionData GetCapabilityDescription(string capabilityName)
        {
            return this.dataService.GetCapabilityDescription(capabilityName);
        }

        public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
        {
            return this.dataService.GetCapabilityDescriptions();
        }

        public IActivityDescriptionData GetActivityDescription(string activityName)
        {
            return this.dataService.GetActivityDescription(activityName);
        }

        public IActivityDescriptionData GetActivityDescription(string activityName, bool includeUnavailable)
        {
            return this.dataService.GetActivityDescription(activityName, includeUnavailable);
        }

        /// <summary>
        /// Opens an activity session of the execution service; it is remembered for the client
        /// until it is disposed, so that <see cref="AbortActivity"/> reaches it.
        /// </summary>
        public IActivitySession BeginActivitySession(Guid clientId, RobotResources resource, string scopeName)
        {
            // Without an execution service this throws before anything is recorded.
            var session = this.RequireExecutionService().BeginActivitySession(clientId, resource, scopeName);
            lock (this.sessions)
            {
                List<IActivitySession> clientSessions;
                if (!this.sessions.TryGetValue(clientId, out clientSessions))
                {
                    clientSessions = new List<IActivitySession>();
                    this.sessions.Add(clientId, clientSessions);
                }
                clientSessions.Add(session);
            }
            // The dictionary keeps the inner session and the caller receives the wrapper. The
            // closure captures both the client id and that inner session, so disposing the wrapper
            // removes exactly that entry.
            return new TrackedActivitySession(session, () => this.Forget(clientId, session));
        }

        public void SaveMachineObject(IMachineObjectData machineObjectData)
        {
            this.dataService.SaveMachineObject(machineObjectData);
            // The cached copy is dropped after the save, so the next read fetches the saved state
            // from the data service.
            this.machineObjectCache.Remove(machineObjectData.ObjectId);
        }

        public TActivity CreateActivity<TActivity>()
            where TActivity : ActivityData, new()
        {
            return new ActivityFactory(this.dataService).Create<TActivity>();
        }

        /// <summary>
        /// Asks the client's running activities to abort (without waiting); on the robot the local
        /// service aborts them when the client has no session here.
        /// </summary>
        public void AbortActivity(Guid clientId)
        {
            IActivitySession[] clientSessions;
            lock (this.sessions)
            {
                List<IActivitySession> found;
                // The sessions are copied under the lock, so the abort requests run without
                // holding it and a concurrent Forget cannot change the list during the loop.
                clientSessions = this.sessions.TryGetValue(clientId, out found) ? found.ToArray() : new IActivitySession[0];
            }

            foreach (var session in clientSessions)
            {
                // Passing false requests the abort without waiting for the activity to stop.
                session.RequestAbort(false);
            }

            // The local service is only a fallback for a client with no recorded session here. A
            // client that has sessions is aborted through them alone.
            if (clientSessions.Length == 0 && this.localService != null)
            {
                this.localService.AbortActivities();
            }
        }

        /// <summary>
        /// Aborts the client's activities because of an error (logged as such).
        /// </summary>
        public void AbortActivityOnError(Guid clientId)
        {
            // Only adds the warning; the abort itself is the same as AbortActivity.
            logger.Warn("Aborting the activities of client {0} because of an error.", clientId);
            this.AbortActivity(clientId);
        }

        /// <summary>
        /// Runs the activity in the session and waits for its result; a failing activity throws.
        /// </summary>
        public IActivityResultData ExecuteActivity(IActivitySession activitySession, IActivityData activityData)
        {
            if (activitySession == null)
            {
                throw new ArgumentNullException("activitySession");
            }

            // No callback is given. EndExecuteActivity then blocks until the activity finishes and
            // returns its result.
            var asyncResult = activitySession.BeginExecuteActivity(activityData, null);
            return activitySession.EndExecuteActivity(asyncResult);
        }

        public IActivityResultData ExecuteActivity<TActivity>(IActivitySession activitySession)
            where TActivity : ActivityData, new()
        {
            return this.ExecuteActivity(activitySession, this.CreateActivity<TActivity>());
        }

        public IAsyncResult ExecuteActivityAsync(IActivitySession activitySession, IActivityData activityData)
        {
            if (activitySession == null)
            {
                throw new ArgumentNullException("activitySession");
            }

            // Returns at once; the caller must pass the result to EndExecuteActivity of the same
            // session to get the activity's result.
            return activitySession.BeginExecuteActivity(activityData, null);
        }

        public void EmitStatusMessage(StatusMessage message)
        {
            // Without a status service the message is dropped without an error, unlike data
            // logging.
            if (this.statusService != null)
            {
                this.statusService.EmitStatusMessage(0, message);
            }
        }

        public void EmitStatusMessage(string messageKey)
        {
            this.EmitStatusMessage(new StatusMessage(messageKey, null));
        }

        /// <summary>
        /// Emits the keyed message for the client and writes its text into the execution log.
        /// </summary>
        public void EmitStatusMessage(string messageKey, string clientId, ILogger executionLog, params object[] args)
        {
            Guid context;
            // A client id that is null or not a GUID falls back to Guid.Empty as the message's
            // context.
            if (!Guid.TryParse(clientId, out context))
            {
                context = Guid.Empty;
            }

            var message = new StatusMessage(context, messageKey, null, args);
            this.EmitStatusMessage(message);
            if (executionLog != null)
            {
                // The localized text is logged when there is one, otherwise the message key
                // itself.
                executionLog.Status(message.GetLocalizedMessage() ?? messageKey);
            }
        }

        public int AddDataLoggingSubscription(Guid client, StatusSubscriptionData subscription)
        {
            // Unlike status messages, data logging throws when no status service was given.
            return this.RequireStatusService().AddDataLoggingSubscription(client, subscription);
        }

        public void RemoveDataLoggingSubscription(int subscriptionId)
        {
            this.RequireStatusService().RemoveDataLoggingSubscription(subscriptionId);
        }

        public ISystemInformation GetSystemInformation()
        {
            return this.dataService.GetSystemInformation();
        }

        /// <summary>
        /// Decrypting scripts is done by the robot controller's own cryptography, which is not
        /// part of this library; the request is refused.
        /// </summary>
        public byte[] DecryptData(EncryptedData encryptedData)
        {
            throw new PalOperationFailedException("Encrypted scripts can only be decrypted by the robot controller; decryption is not available here.");
        }

        private IMachineExecutionService RequireExecutionService()
        {
            if (this.executionService == null)
            {
                throw new PalInvalidOperationException("No execution service: activities cannot be executed through this machine access.");
            }
            return this.executionService;
        }

        private IMachineStatusService RequireStatusService()
        {
            if (this.statusService == null)
            {
                throw new PalInvalidOperationException("No status service: data logging is not available through this machine access.");
            }
            return this.statusService;
        }

        private void Forget(Guid clientId, IActivitySession session)
        {
            lock (this.sessions)
            {
                List<IActivitySession> clientSessions;
                if (this.sessions.TryGetValue(clientId, out clientSessions))
                {
                    clientSessions.Remove(session);
                    // The client's entry goes with its last session. After that, AbortActivity for
                    // that client turns to the local service, if there is one.
                    if (clientSessions.Count == 0)
                    {
                        this.sessions.Remove(clientId);
                    }
                }
            }
        }

        private void OnMachineObjectChanged(object sender, MachineObjectEventArgs e)
        {
            // A change without a specific object clears the whole cache, and in that case no
            // observer is notified.
            if (e.ModifiedMachineObject == null)
            {
                this.machineObjectCache.Clear();
            }
            else
            {
                this.machineObjectCache.Remove(e.ModifiedMachineObject.ObjectId);
            }

            IMachineObjectObserver[] currentObservers;
            lock (this.observers)
            {
                // Observers are copied under the lock and called outside it, so an observer may
                // register or unregister from within Update.
                currentObservers = this.observers.ToArray();
            }

            foreach (var observer in currentObservers)
            {
                if (e.ModifiedMachineObject != null)
                {
                    observer.Update(e.ModifiedMachineObject, e.ChangedType);
                }
            }
        }

        /// <summary>
        /// An activity session that is forgotten by the machine access when it is disposed.
        /// </summary>
        private sealed class TrackedActivitySession : IActivitySession
        {
            /// <summary>
            /// Every member except Dispose forwards unchanged to this session.
            /// </summary>
            private readonly IActivitySession inner;
            private readonly Action onDispose;

            public TrackedActivitySession(IActivitySession inner, Action onDispose)
            {
                this.inner = inner;
                this.onDispose = onDispose;
            }

            public string ScopeName
            {
                get { return this.inner.ScopeName; }
            }

            public IAsyncResult BeginExecuteActivity(IActivityData activity, AsyncCallback callback)
            {
                return this.inner.BeginExecuteActivity(activity, callback);
            }

            public IActivityResultData EndExecuteActivity(IAsyncResult asyncResult)
            {
                return this.inner.EndExecuteActivity(asyncResult);
            }

            public IAsyncResult BeginExecuteActivities(IEnumerable<IActivityData> activities, AsyncCallback callback)
            {
                return this.inner.BeginExecuteActivities(activities, callback);
            }

            public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult asyncResult)
            {
                return this.inner.EndExecuteActivities(asyncResult);
            }

            public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult asyncResult, bool throwRuntimeError)
            {
                return this.inner.EndExecuteActivities(asyncResult, throwRuntimeError);
            }

            public void RequestAbort()
            {
                this.inner.RequestAbort();
            }

            public void RequestAbort(bool waitForAbort)
            {
                this.inner.RequestAbort(waitForAbort);
            }

            public void EmitStatusMessage(StatusMessage message)
            {
                this.inner.EmitStatusMessage(message);
            }

            public void EmitActivityEvent(ActivityEventData activityEvent)
            {
                this.inner.EmitActivityEvent(activityEvent);
            }

            public MachineObjectReference CreateVial(MachineObjectReference source, int index)
            {
                return this.inner.CreateVial(source, index);
            }

            public IMachineObjectData GetVolatileObject(MachineObjectReference reference)
            {
                return this.inner.GetVolatileObject(reference);
            }

            public void SuspendSystemFeatures(SystemFeature features)
            {
                this.inner.SuspendSystemFeatures(features);
            }

            public void ResumeSystemFeatures(SystemFeature features)
            {
                this.inner.ResumeSystemFeatures(features);
            }

            public void Dispose()
            {
                // The finally block makes the machine access forget the session even when the
                // inner Dispose throws. A second Dispose calls Forget again, which finds nothing
                // left to remove.
                try
                {
                    this.inner.Dispose();
                }
                finally
                {
                    this.onDispose();
                }
            }
        }
    }
}
