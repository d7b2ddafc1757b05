/*
 * Runs batches of activities for one client in the offline simulation, one batch at a time on a
 * background thread. BeginExecuteActivities queues a Batch under syncRoot and starts the worker if
 * none is running. The worker dequeues batches, runs their activities through the service's
 * simulator and completes each Batch, which wakes callers blocked in the End methods and invokes
 * the callback. RequestAbort signals the Abort events of the running and queued batches, and the
 * idle event lets Dispose wait until the queue has drained. Vials created through CreateVial are
 * remembered and deleted when the session is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.Simulation;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// An activity session on the in-memory machine. The activities of a session run one after the other on a worker
	/// thread of the session; each is executed by the simulator while the client may use the resources of the
	/// session (no other client holds a lock on them).
	/// </summary>
	internal sealed class OfflineActivitySession : IActivitySession
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(OfflineActivitySession).FullName);

		/// <summary>
		/// The names of the activities that only wait; while only they run the machine counts as waiting.
		/// </summary>
		private static readonly HashSet<string> waitingActivities = new HashSet<string> { "Wait", "WaitForTimer", "WaitForSyncSignal", "WaitForCentrifugeMechanicalStop" };

		/// <summary>
		/// Activities started together: their progress, results and the error that stopped them.
		/// </summary>
		private sealed class Batch : IAsyncResult
		{
			/// <summary>
			/// Set once in Complete and never reset; AsyncWaitHandle and IsCompleted both read it.
			/// </summary>
			private readonly ManualResetEvent completed = new ManualResetEvent(false);

			internal Batch(IEnumerable<IActivityData> activities, AsyncCallback callback)
			{
				// The activities are copied, so later changes to the caller's sequence do not
				// affect the batch.
				Activities = activities.ToList();
				Callback = callback;
				Results = new List<IActivityResultData>();
				// Each batch has its own abort event, so an abort request reaches only the batches
				// that are queued or running at that moment.
				Abort = new ManualResetEvent(false);
			}

			internal List<IActivityData> Activities { get; private set; }

			internal List<IActivityResultData> Results { get; private set; }

			internal AsyncCallback Callback { get; private set; }

			/// <summary>
			/// Set when the activities are to be aborted.
			/// </summary>
			internal ManualResetEvent Abort { get; private set; }

			/// <summary>
			/// The error that is not the runtime error of an activity (access, resources, abort), null if none.
			/// </summary>
			internal Exception Error { get; set; }

			/// <summary>
			/// The runtime error of the activity that failed, null if none failed.
			/// </summary>
			internal PalActivityRuntimeError RuntimeError { get; set; }

			public object AsyncState
			{
				get { return null; }
			}

			public WaitHandle AsyncWaitHandle
			{
				get { return completed; }
			}

			public bool CompletedSynchronously
			{
				get { return false; }
			}

			public bool IsCompleted
			{
				// WaitOne(0) only polls the event and never blocks.
				get { return completed.WaitOne(0); }
			}

			internal void Complete()
			{
				// The event is set before the callback runs, so a callback that calls an End
				// method finds the batch already completed.
				completed.Set();
				if (Callback != null)
				{
					try
					{
						Callback(this);
					}
					catch (Exception ex)
					{
						// A failing callback is logged and swallowed, so the worker goes on with
						// the next batch.
						logger.ErrorException("The callback of an activity session failed.", ex);
					}
				}
			}
		}

		private readonly OfflineMachineExecutionService service;
		private readonly uint sessionId;
		private readonly Guid clientId;
		private readonly RobotResources resources;
		private readonly string scopeName;
		private readonly object syncRoot = new object();
		/// <summary>
		/// Batches waiting for the worker, in call order; guarded by syncRoot.
		/// </summary>
		private readonly Queue<Batch> pending = new Queue<Batch>();
		/// <summary>
		/// Starts set because nothing is queued; each enqueue resets it, and only the worker sets
		/// it again when it finds the queue empty.
		/// </summary>
		private readonly ManualResetEvent idle = new ManualResetEvent(true);
		/// <summary>
		/// Ids of the vials this session created; Dispose deletes those still on the machine.
		/// </summary>
		private readonly List<Guid> volatileObjects = new List<Guid>();
		private Batch running;
		private Thread worker;
		/// <summary>
		/// True while a worker thread exists; it is read and changed only under syncRoot, so at
		/// most one worker runs per session.
		/// </summary>
		private bool working;
		private bool disposed;
		/// <summary>
		/// A bit set of features: SuspendSystemFeatures adds bits and ResumeSystemFeatures clears
		/// them.
		/// </summary>
		private SystemFeature suspendedFeatures;

		/// <summary>
		/// Initializes a session.
		/// </summary>
		internal OfflineActivitySession(OfflineMachineExecutionService service, uint sessionId, Guid clientId, RobotResources resources, string scopeName)
		{
			this.service = service;
			this.sessionId = sessionId;
			this.clientId = clientId;
			this.resources = resources;
			this.scopeName = scopeName;
		}

		public string ScopeName
		{
			get { return scopeName; }
		}

		internal uint SessionId
		{
			get { return sessionId; }
		}

		internal Guid ClientId
		{
			get { return clientId; }
		}

		#region Execution

		public IAsyncResult BeginExecuteActivity(IActivityData activity, AsyncCallback callback)
		{
			if (activity == null)
			{
				throw new ArgumentNullException("activity");
			}
			return BeginExecuteActivities(new[] { activity }, callback);
		}

		public IActivityResultData EndExecuteActivity(IAsyncResult asyncResult)
		{
			var batch = Wait(asyncResult);
			if (batch.RuntimeError != null)
			{
				throw batch.RuntimeError;
			}
			// Wait has already thrown any session-level error, and a runtime error was thrown
			// above, so the single activity succeeded and left exactly one result.
			return batch.Results.First();
		}

		public IAsyncResult BeginExecuteActivities(IEnumerable<IActivityData> activities, AsyncCallback callback)
		{
			if (activities == null)
			{
				throw new ArgumentNullException("activities");
			}
			var batch = new Batch(activities, callback);
			// Validation happens before the lock, so a rejected call neither queues a batch nor
			// starts a thread.
			if (batch.Activities.Count == 0 || batch.Activities.Any(a => a == null))
			{
				throw new ArgumentException("The activities must not be empty or contain null.", "activities");
			}
			lock (syncRoot)
			{
				if (disposed)
				{
					throw new PalInvalidStateException(string.Format("The activity session '{0}' is closed.", scopeName));
				}
				pending.Enqueue(batch);
				// idle is reset under the same lock the worker holds when it sets it, so idle
				// never stays set while a batch is queued.
				idle.Reset();
				// The worker clears working under syncRoot only after it sees an empty queue, so a
				// batch enqueued here is either picked up by the running worker or starts a new
				// one.
				if (!working)
				{
					working = true;
					worker = new Thread(Work) { IsBackground = true, Name = "Activity session " + sessionId };
					worker.Start();
				}
			}
			return batch;
		}

		public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult asyncResult)
		{
			return EndExecuteActivities(asyncResult, true);
		}

		public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult asyncResult, bool throwRuntimeError)
		{
			var batch = Wait(asyncResult);
			// With throwRuntimeError false, the caller gets the results up to and including the
			// failed activity's result instead of an exception.
			if (batch.RuntimeError != null && throwRuntimeError)
			{
				throw batch.RuntimeError;
			}
			return batch.Results.ToList();
		}

		/// <summary>
		/// Waits for a batch; throws its error that is not a runtime error.
		/// </summary>
		private static Batch Wait(IAsyncResult asyncResult)
		{
			var batch = asyncResult as Batch;
			if (batch == null)
			{
				throw new ArgumentException("The result was not returned by this kind of session.", "asyncResult");
			}
			// Blocks the caller until the worker has completed the batch.
			batch.AsyncWaitHandle.WaitOne();
			// Run stops at the first failure, so Error and RuntimeError are never both set; Error
			// is thrown here for every End method.
			if (batch.Error != null)
			{
				throw batch.Error;
			}
			return batch;
		}

		/// <summary>
		/// Runs the pending batches one after the other.
		/// </summary>
		private void Work()
		{
			while (true)
			{
				Batch batch;
				lock (syncRoot)
				{
					// The emptiness check, clearing running and setting idle all happen under one
					// lock, which BeginExecuteActivities relies on.
					if (pending.Count == 0)
					{
						working = false;
						running = null;
						idle.Set();
						return;
					}
					batch = pending.Dequeue();
					running = batch;
				}
				// Run and Complete execute outside the lock, so new batches can be queued and
				// aborts requested while activities run.
				Run(batch);
				batch.Complete();
			}
		}

		private void Run(Batch batch)
		{
			var control = service.ControlService;
			var status = service.StatusService;
			// The batch's Abort event is passed into the execution, which is how RequestAbort
			// reaches the simulator.
			var execution = new ActivitySimulator.ActivityExecution(clientId, resources, service.ActivityExecutionSimulationDelayTime,
				service.EnableSimulatedNotificationUpdates, batch.Abort);
			foreach (var activity in batch.Activities)
			{
				// A null name is looked up as the empty string and so counts as not waiting.
				var waiting = waitingActivities.Contains(activity.ActivityName ?? string.Empty);
				var started = false;
				try
				{
					// Abort and access are checked before each activity; if either throws, started
					// stays false and ActivityEnded is not called for an activity that never
					// started.
					execution.CheckAbort();
					control.CheckAccess(clientId, resources);
					control.ActivityStarted(waiting);
					started = true;
					if (service.EnableSimulatedNotificationUpdates)
					{
						status.Notify(waiting ? Notification.Waiting : Notification.Busy);
					}
					var result = service.Simulator.Execute(activity, execution);
					// After a runtime error, Results still holds one entry per activity that was
					// attempted, with the failing one last.
					batch.Results.Add(result);
					service.Log("Session {0}: {1} executed.", sessionId, activity.ActivityName);
				}
				catch (PalActivityRuntimeError ex)
				{
					batch.RuntimeError = ex;
					// The description comes from the machine if it knows the activity name, and
					// otherwise from the activity data.
					batch.Results.Add(new ActivityResultData(service.Machine.GetActivityDescription(activity.ActivityName) ?? activity.ActivityDescription, ex));
					service.Log("Session {0}: {1} failed: {2}", sessionId, activity.ActivityName, ex.Message);
					status.EmitStatusMessage(sessionId, new StatusMessage(clientId, "ActivityExecution_General", ex.Message, new object[0]));
					// The remaining activities are skipped; for example, if the second of three
					// fails, the third never runs and Results has two entries.
					break;
				}
				catch (PalException ex)
				{
					// Other PalExceptions become the batch error that Wait throws, and no result
					// is added for the activity.
					batch.Error = ex;
					service.Log("Session {0}: {1} not executed: {2}", sessionId, activity.ActivityName, ex.Message);
					break;
				}
				catch (Exception ex)
				{
					logger.ErrorException(string.Format("The simulation of {0} failed.", activity.ActivityName), ex);
					// Any other exception is wrapped in a PalOperationFailedException, with the
					// original kept as its inner exception.
					batch.Error = new PalOperationFailedException(string.Format("The activity {0} could not be executed: {1}", activity.ActivityName, ex.Message), ex);
					break;
				}
				finally
				{
					// finally runs after the catch clauses, so the notification below already sees
					// any error they recorded.
					if (started)
					{
						control.ActivityEnded(waiting);
						if (service.EnableSimulatedNotificationUpdates)
						{
							status.Notify(batch.Error != null || batch.RuntimeError != null ? Notification.Error : Notification.Ready);
						}
					}
				}
			}
		}

		public void RequestAbort()
		{
			RequestAbort(false);
		}

		public void RequestAbort(bool waitForAbort)
		{
			lock (syncRoot)
			{
				if (running != null)
				{
					running.Abort.Set();
				}
				// Queued batches are signalled too; a batch queued after this call gets a new,
				// unset event.
				foreach (var batch in pending)
				{
					batch.Abort.Set();
				}
			}
			service.Log("Session {0}: abort requested.", sessionId);
			// Only the worker sets idle, so waiting on it from the worker thread, for example
			// inside a callback, would never return; that case returns at once instead.
			if (waitForAbort && Thread.CurrentThread != worker)
			{
				idle.WaitOne();
			}
		}

		#endregion

		#region Status and events

		public void EmitStatusMessage(StatusMessage message)
		{
			service.StatusService.EmitStatusMessage(sessionId, message);
		}

		public void EmitActivityEvent(ActivityEventData activityEvent)
		{
			if (activityEvent == null)
			{
				throw new ArgumentNullException("activityEvent");
			}
			// The event is only logged.
			service.Log("Session {0}: event {1} at {2:HH:mm:ss.fff}.", sessionId, activityEvent.Name, activityEvent.Time);
		}

		#endregion

		#region Volatile objects

		/// <summary>
		/// Creates a vial at a position of a tray or rack for this session; an existing vial at the position is
		/// returned instead.
		/// </summary>
		public MachineObjectReference CreateVial(MachineObjectReference source, int index)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			var machine = service.Machine;
			var simulator = service.Simulator;
			var container = machine.Find(source);
			if (container == null)
			{
				throw new PalInvalidResourceException(string.Format("The tray {0} does not exist.", source.ObjectName ?? source.ToString()));
			}
			// A capacity of 0 is accepted only for containers with one of the two vial
			// capabilities, and then any index of 1 or more passes the bound check below.
			var capacity = ActivitySimulator.CapacityOf(container);
			if (capacity == 0 && !machine.HasCapability(container, "IVolatileVialFactory") && !machine.HasCapability(container, "IVialContainer"))
			{
				throw new PalInvalidResourceException(string.Format("{0} cannot hold vials.", container.Name));
			}
			// Positions are 1-based.
			if (index < 1 || (capacity > 0 && index > capacity))
			{
				throw new PalInvalidResourceException(string.Format("{0} has no position {1}.", container.Name, index));
			}
			var existing = simulator.ObjectAt(container, index);
			// An existing vial is returned as it is and is not added to volatileObjects, so
			// Dispose leaves it in place.
			if (existing != null)
			{
				return existing.GetReference();
			}
			const string vialDescription = "VialDescription";
			if (machine.GetMachineObjectDescription(vialDescription) == null)
			{
				throw new PalResourceNotAvailableException("The machine has no description of vials.");
			}
			var name = "Vial" + index;
			// The default name is Vial plus the position, for example Vial3; if a sibling already
			// has that name, the machine generates a new one.
			if (machine.GetChildren(container.ObjectId).Any(c => c.Name == name))
			{
				name = machine.GenerateName(vialDescription);
			}
			var vial = machine.Create(vialDescription, name, container.GetReference());
			// The vial is registered at its position before it takes values from its vial type and
			// before it is recorded for deletion.
			simulator.RegisterVial(vial.ObjectId, index);
			InitializeFromVialType(vial, container, index);
			lock (syncRoot)
			{
				volatileObjects.Add(vial.ObjectId);
			}
			service.Log("Session {0}: vial {1} created at position {2} of {3}.", sessionId, name, index, container.Name);
			return vial.GetReference();
		}

		/// <summary>
		/// Gives a new vial the data of the vial type of its position (the container's RackItemType, VialType or
		/// Pos&lt;i&gt;VialType): the vial refers to the type and takes over the values of the parameters both have.
		/// </summary>
		private void InitializeFromVialType(MachineObjectData vial, MachineObjectData container, int index)
		{
			var machine = service.Machine;
			MachineObjectReference typeReference = null;
			// Lookup order is the position's own type (for example Pos3VialType for index 3), then
			// RackItemType, then VialType; the first non-null reference wins.
			foreach (var name in new[] { "Pos" + index + "VialType", "RackItemType", "VialType" })
			{
				if (container.MachineObjectDescription.HasParameter(name) && container.TryGetValue(name, out typeReference) && typeReference != null)
				{
					break;
				}
				// Reset after each miss, because TryGetValue may have written a value before a
				// later check failed.
				typeReference = null;
			}
			var vialType = typeReference != null ? machine.Find(typeReference) : null;
			if (vialType == null)
			{
				return;
			}
			// Only parameters that the vial's description also has, with the same value type, are
			// copied.
			var values = vialType.Parameters.Where(p => p.ParameterDescription != null && vial.MachineObjectDescription.HasParameter(p.Name)
				&& vial.MachineObjectDescription.GetParameterDescription(p.Name).ValueType == p.ParameterDescription.ValueType)
				.ToDictionary(p => p.Name, p => p.Value);
			if (vial.MachineObjectDescription.HasParameter("VialType"))
			{
				// The vial's own VialType parameter is set to the type object found, replacing any
				// VialType value copied from that object.
				values["VialType"] = vialType.GetReference();
			}
			if (values.Count > 0)
			{
				machine.SetValues(vial.ObjectId, values);
			}
		}

		public IMachineObjectData GetVolatileObject(MachineObjectReference reference)
		{
			if (reference == null)
			{
				return null;
			}
			var found = service.Machine.Find(reference);
			lock (syncRoot)
			{
				if (found == null || !volatileObjects.Contains(found.ObjectId))
				{
					return null;
				}
			}
			// Only objects this session created are returned, as a snapshot taken outside the
			// lock.
			return service.Machine.Snapshot(found.ObjectId);
		}

		public void SuspendSystemFeatures(SystemFeature features)
		{
			SystemFeature suspended;
			lock (syncRoot)
			{
				// For example, suspending A and then B leaves A|B suspended; resuming B then
				// leaves A.
				suspendedFeatures |= features;
				suspended = suspendedFeatures;
			}
			// The suspended set is only recorded and logged here.
			service.Log("Session {0}: {1} suspended (now suspended: {2}).", sessionId, features, suspended);
		}

		public void ResumeSystemFeatures(SystemFeature features)
		{
			SystemFeature suspended;
			lock (syncRoot)
			{
				suspendedFeatures &= ~features;
				suspended = suspendedFeatures;
			}
			service.Log("Session {0}: {1} resumed (still suspended: {2}).", sessionId, features, suspended);
		}

		#endregion

		/// <summary>
		/// Ends the session: running activities are aborted, the volatile objects of the session removed.
		/// </summary>
		public void Dispose()
		{
			lock (syncRoot)
			{
				if (disposed)
				{
					return;
				}
				// Marking disposed first makes later BeginExecuteActivities calls throw and later
				// Dispose calls return at once.
				disposed = true;
			}
			// Signals all running and queued batches to abort and waits until the worker has
			// drained the queue, before any volatile object is deleted.
			RequestAbort(true);
			List<Guid> created;
			lock (syncRoot)
			{
				created = volatileObjects.ToList();
				volatileObjects.Clear();
			}
			// Objects already gone from the machine are skipped.
			foreach (var id in created.Where(id => service.Machine.Find(id) != null))
			{
				service.Machine.Delete(id);
			}
			// The service is told last, after the session's objects have been removed.
			service.SessionClosed(this);
		}
	}
}
