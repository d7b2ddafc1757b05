/*
 * Creates direct-execution and validation sessions, keeps them in a list, and applies dispose,
 * invalidate and abort to every tracked session. Resource locks are requested from the machine
 * control service, and the locked set is recorded under lockingSync. ExecutingStateChanged fires
 * after each lock or unlock attempt that reaches the service without throwing. Activity
 * definitions come from DefinitionsManager after a configuration check. Signal waits are checked
 * here and then handed to the driver's signal processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
	internal class PalPlusDriverDirectService : ServiceBase, IPalPlusDirectService, IDisposable
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(PalPlusDriverDirectService).FullName);

		/// <summary>
		/// Every access to this list locks on the list itself, and so does IsExecutingActivities.
		/// </summary>
		private readonly List<DirectExecutionSession> _sessions = new List<DirectExecutionSession>();
        private readonly IMachineDataService machineDataService;
        private readonly IMachineControlService machineControlService;
		private readonly IMachineExecutionService machineExecuteService;
		/// <summary>
		/// Guards _currentLockedResources across Lock, Unlock, HasLock, IsLocked and Disconnect.
		/// </summary>
		private readonly object lockingSync = new object();
		/// <summary>
		/// Holds the resources from the last successful Lock. None means nothing is held, which is
		/// what IsLocked checks.
		/// </summary>
		private RobotResources _currentLockedResources;
		private bool _automaticallyAcquireLockInDebugSession;
		#region Events

		internal event EventHandler ExecutingStateChanged;

        internal DefinitionsManager DefinitionsManager { get; set; }

		public bool IsExecutingActivities { get { lock (_sessions) { return _sessions.Any(directExecutionSession => directExecutionSession.IsExecutingActivities); } } }
		#endregion

		#region Constructor
		internal PalPlusDriverDirectService(PalPlusDriver driver, DefinitionsManager definitionsManager, IMachineRemoteService machineRemoteService, IMachineDataService machineDataService,
			IMachineExecutionService machineExecuteService, IMachineControlService machineControlService)
			: base(driver, machineRemoteService)
		{
            if (definitionsManager == null)
                throw new ArgumentNullException("definitionsManager");
			if (machineDataService == null)
				throw new ArgumentNullException("machineDataService");
			if (machineControlService == null)
				throw new ArgumentNullException("machineControlService");
			if (machineExecuteService == null)
				throw new ArgumentNullException("machineExecuteService");
			
			this.machineDataService = machineDataService;
			this.machineControlService = machineControlService;
			this.machineExecuteService = machineExecuteService;
            DefinitionsManager = definitionsManager;
			
		}
		#endregion

		internal void FireExecutingStateChanged()
		{
			// Copying the delegate to a local first means a handler unsubscribing between the null
			// check and the call cannot cause a null invocation.
			var tempEvent = ExecutingStateChanged;
			if (tempEvent != null)
				tempEvent(this, EventArgs.Empty);
		}

		internal void RemoveSession(DirectExecutionSession session)
		{
			lock (_sessions)
			{
				_sessions.Remove(session);
			}
		}

		public event EventHandler<DirectSessionEventArgs> OnSessionInvalidated;

		internal void FireSessionInvalidated(IDirectExecutionSession session)
		{
			if (OnSessionInvalidated != null)
			{
				OnSessionInvalidated(this, new DirectSessionEventArgs(session));
			}
		}

		#region Implementation of Driver.Settings
		
		protected internal override void CheckConnected()
		{
			// In offline simulation there is no machine connection to require, so the base check
			// is skipped.
			if (Driver.IsOfflineSimulation)
			{
				return;
			}

			base.CheckConnected();
		}

		public IDirectExecutionSession CreateExecutionSession(String sessionName, PalPlusResourceType resources, Boolean throwErrorOnExecuteActivity)
		{
			CheckConnected();
            
			try
			{
				// Execution mode must be entered before the session exists. If it fails, the
				// PalException is wrapped and no session is created or tracked.
				machineControlService.EnterActivityExecutionMode(Driver.ClientId);
			}
			catch (PalException ex)
			{
				throw RaiseDriverOperationFailed("Cannot Enter Activity Execution Mode", ex);
			}

			var session = new DirectExecutionSession(Driver, this, machineExecuteService, machineDataService, sessionName, ToRobotResources(resources))
			{
				ThrowRuntimeErrorOnExecuteActivity = throwErrorOnExecuteActivity
			};

			lock (_sessions)
			{
				_sessions.Add(session);
			}

			return session;
		}

		public IDirectExecutionSession CreateValidationSession(string sessionName, PalPlusResourceType resources, bool throwErrorOnExecuteActivity, bool useOfflineServiceConfiguration)
		{
			// The direct cast throws if the driver's offline service is not a
			// PalPlusOfflineDriverDirectService. The execution service always comes from the
			// offline service, and the flag only chooses which data service to use.
			PalPlusOfflineDriverDirectService offlineDriverDirectService = (PalPlusOfflineDriverDirectService)this.Driver.Services.GetOfflineDirectExecutionService();
			offlineDriverDirectService.ActivityExecutionSimulationDelayTime = null;
			IMachineExecutionService executionService = offlineDriverDirectService.machineExecuteService;
			IMachineDataService configurationService = useOfflineServiceConfiguration ? offlineDriverDirectService.machineDataService : this.machineDataService;

			// Validation sessions need a data service that keeps a configuration cache.
			if (!configurationService.UsesConfigurationCache)
				throw new DriverResourceException("The used Configuration does not support a caching configuration mirror for validation!");

			DirectExecutionSession session = new DirectExecutionSession(Driver, this, executionService, configurationService, sessionName, ToRobotResources(resources),true)
			{	ThrowRuntimeErrorOnExecuteActivity = throwErrorOnExecuteActivity	};

			lock (_sessions)
			{
				_sessions.Add(session);
				session.ExecuteWaitActivitiesLocallyOnClient = false;
			}
			
			return session;
		}

		internal static RobotResources ToRobotResources(PalPlusResourceType resources)
		{
			// This is a plain numeric enum cast, so the two enum types must keep matching values.
			return (RobotResources)resources;
		}
		internal static RobotResources ToRobotResources(PalPlusResourceLockType lockResources)
		{
			return (RobotResources)lockResources;
            
		}

		protected internal void CheckHasConfiguration()
		{
			// With a configuration cache, definitions can be read without a connection. Otherwise
			// base.CheckConnected is called directly, which skips this class's offline-simulation
			// shortcut.
			if (machineDataService.UsesConfigurationCache)
			{
				return;
			}

			base.CheckConnected();
		}

		public IEnumerable<IActivityDefinition> GetActivityDefinitions()
		{
			// Because this is an iterator, the check and the enumeration only run when the caller
			// starts enumerating, not when the method is called.
			CheckHasConfiguration();
			foreach (var item in DefinitionsManager.Activities.ClientDefinitions)
			{
				yield return item;
			}
		}

		public IActivityDefinition GetActivityDefinition(String activitaName)
		{
			CheckHasConfiguration();
			return DefinitionsManager.Activities.GetClientDefinition(activitaName);
		}

		public void ApplyActivityDefinitionDefaults(IActivity activity)
		{
			// A DefinitionsManager is assigned only to concrete Activity instances that do not
			// have one yet.
			var actImpl = activity as Activity;
			if (actImpl != null && actImpl.DefinitionsManager == null)
			{
				actImpl.DefinitionsManager = DefinitionsManager;
			}

			var definition = GetActivityDefinition(activity.Name);
			if (definition != null)
			{
				foreach (var parDef in definition)
				{
					// Every parameter with a default overwrites the activity's current value,
					// except options enumerations. For example, a definition with a defaulted
					// number and a defaulted options list sets only the number.
					if (parDef.HasDefault && !parDef.IsOptionsEnumeration)
					{
						activity[parDef.Name] = parDef.DefaultValue;
					}
				}
			}
		}

		public IDirectExecutionSession CreateExecutionSession(string sessionName)
		{
			// Defaults to locking the Transport resource and throwing runtime errors when an
			// activity is executed.
			return CreateExecutionSession(sessionName, PalPlusResourceType.Transport, true);
		}

		#endregion

		#region Implementation of IDisposable

		public void Dispose()
		{
			Disconnect();
		}
		#endregion

		internal void Disconnect()
		{
			lock (lockingSync)
			{
				// The local lock record is cleared without calling UnlockResource on the machine
				// control service.
				_currentLockedResources = RobotResources.None;
			}

			lock (_sessions)
			{
				// The loop runs over a copy, so it stays valid even if the list changes while a
				// session is disposed. The lock allows re-entry on the same thread.
				foreach (var activitySession in _sessions.ToList())
				{
					activitySession.Dispose();
				}
				
				_sessions.Clear();
			}
		}

		internal void InvalidateSessions()
		{
			lock (_sessions)
			{
				foreach (var activitySession in _sessions.ToList())
				{
					activitySession.Invalidate();
				}
			}
		}

		public void RequestActivityExecutionAbortForAllOpenSessions()
		{
			// Aborts are refused while the driver is not initialized, not registered or not
			// connected.
			if (Driver.DriverStatus == PalPlusDriverState.NotInitialized || Driver.DriverStatus == PalPlusDriverState.NotRegistered ||
				Driver.DriverStatus == PalPlusDriverState.NotConnected)
			{
				throw new DriverOperationFailedException(String.Format("The Driver is in an invalide state [{0}] !", Driver.DriverStatus));
			}

			lock (_sessions)
			{
				foreach (var activitySession in _sessions.ToList())
				{
					// Each abort gets its own catch, so one failing session does not stop the
					// others. Failures are logged at trace level.
					try
					{
						activitySession.RequestAbort();
					}
					catch (Exception ex)
					{
						logger.TraceException("RequestActivityExecutionAbortForAllOpenSessions", ex);
					}
				}
			}
		}

		public bool Reset()
		{
			return Driver.Reset();
		}

		#region Resource Locking

		public bool Lock(PalPlusResourceLockType lockType)
		{
			bool result = false;
			lock (lockingSync)
			{
				var robotResources = ToRobotResources(lockType);
				try
				{
					// If the service throws, false is returned from inside the lock and no event
					// fires. A successful lock replaces the recorded set instead of adding to it.
					result = machineControlService.LockResource(Driver.ClientId, robotResources);
				}
				catch (Exception ex)
				{
					logger.DebugException("Lock " + lockType, ex);
					return false;
				}
				if (result)
				{
					_currentLockedResources = robotResources;
				}
			}
			FireExecutingStateChanged();
			return result;
		}

		internal bool LockAgainWithCurrentResources()
		{
			// Converts the recorded set back to the lock enum and requests it again through Lock.
			return Lock((PalPlusResourceLockType)_currentLockedResources);
		}

		public bool EnableAutomaticAcquireLockOfTimedOutActivityInDebugSession
		{
			get { return _automaticallyAcquireLockInDebugSession; }
			set
			{
				// The flag is cleared first, so a rejected request to enable it leaves it false.
				_automaticallyAcquireLockInDebugSession = false;
				if (value)
				{
					if (!System.Diagnostics.Debugger.IsAttached)
						throw new DriverException("Automatic Acquire Lock on Timeout function can only be used in a Debug Session!");
					_automaticallyAcquireLockInDebugSession = true;
				}
			}
		}

		public bool Unlock()
		{
			bool result = false;
			lock (lockingSync)
			{
				// When nothing is held, true is returned without calling the service or firing the
				// event.
				if (!IsLocked) return true;
				try
				{
					result = machineControlService.UnlockResource(Driver.ClientId, _currentLockedResources);
				}
				catch (Exception ex)
				{
					logger.Debug("Unlock Exception: {0}", ex);
					return false;
				}
				if (result)
				{
					_currentLockedResources = RobotResources.None;
				}
			}
			FireExecutingStateChanged();
			return result;
		}

		public bool CanLock(PalPlusResourceLockType lockType)
		{
			lock (lockingSync)
			{
				// This only asks the service and leaves the recorded lock state unchanged.
				return machineControlService.CanLockResource(Driver.ClientId, ToRobotResources(lockType));
			}
		}

		internal bool HasLock(PalPlusResourceLockType lockType)
		{
			lock (lockingSync)
			{
				// This is a subset test. For example, if A|B is held, asking for A returns true,
				// but asking for A|C returns false.
				return ((PalPlusResourceLockType)_currentLockedResources & lockType) == lockType;
			}
		}

		public bool IsLocked
		{
			get
			{
				lock (lockingSync)
				{
					return _currentLockedResources != RobotResources.None;
				}
			}
		}
		#endregion

		#region IO-Handling
		public void WaitForSignal(InputSignal signal)
		{
			// Passes -1 ms, the .NET convention for an unbounded wait.
			WaitForSignalInternal(signal, TimeSpan.FromMilliseconds(-1));
		}

		public void WaitForSignal(InputSignal signal, TimeSpan timeout)
		{
			WaitForSignalInternal(signal, timeout);
		}

		public void WaitForSignal(OutputSignal signal)
		{
			WaitForSignalInternal(signal, TimeSpan.FromMilliseconds(-1));
		}

		public void WaitForSignal(OutputSignal signal, TimeSpan timeout)
		{
			WaitForSignalInternal(signal, timeout);
		}

		private void WaitForSignalInternal(IModuleReference signal, TimeSpan timeout)
		{
			if (signal == null)
			{
				throw new ArgumentNullException("signal");
			}
			CheckConnected();
			// Only references whose module type name is the input or output signal type are
			// accepted.
			if (!(OutputSignal.TypeName.Equals(signal.ModuleTypeName) || InputSignal.TypeName.Equals(signal.ModuleTypeName)))
			{
				throw new ArgumentException("The signal must be either an Output or Input Signal");
			}
			var signalAddress = MachineObjectReference.FromAddress(signal.Address);
			Driver.SignalProcessor.WaitForSignal(signalAddress, timeout);
		}
		#endregion
	}
}
