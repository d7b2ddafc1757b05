/*
 * Runs activities and moves the robot. BeginActivitySession gets a session id from the robot and
 * wraps it in a RemoteActivitySession that calls back into the internal session members here.
 * StartActivities registers a RemoteActivityExecution under a new Guid before sending the request.
 * CompleteExecution then matches the robot's outcome by that id, removes the entry and completes
 * it with results or an error. FailRunningExecutions completes everything still registered with
 * one error. Each execution is removed exactly once, so it is completed at most once from this
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// <see cref="IMachineExecutionService"/> over the wire. Activities run on the robot while the client waits for
	/// their completion, which arrives on the event channel (so a long activity does not hold a request open).
	/// </summary>
	public partial class RemotePalPlusMachineService : IMachineExecutionService
	{
		/// <summary>
		/// Locked on itself, keyed by ExecutionId. An entry lives from the start request until its
		/// outcome arrives, its start fails, or all executions are failed.
		/// </summary>
		private readonly Dictionary<Guid, RemoteActivityExecution> runningExecutions = new Dictionary<Guid, RemoteActivityExecution>();

		public IActivitySession BeginActivitySession(Guid clientId, RobotResources resources, string scopeName)
		{
			// The robot assigns the session id; the resource enum goes as its int value.
			uint sessionId = Remote(p => p.BeginActivitySession(clientId, (int)resources, scopeName));
			return new RemoteActivitySession(this, sessionId, scopeName);
		}

		public Quantity GetPosition(MachineObjectReference robotArm, RobotAxis axis, RobotPart part)
		{
			// The axis and part enums go as int values; the answer is converted with ToQuantity.
			return Remote(p => p.GetPosition(Wire(robotArm), (int)axis, (int)part)).ToQuantity();
		}

		public void MoveToPosition(Guid clientId, MachineObjectReference robotArm, RobotAxis axis, RobotPart part, Quantity position, bool isAbsolute)
		{
			// The target position is converted with QuantityValueType.FromQuantity; isAbsolute is
			// passed unchanged.
			Remote(p => p.MoveToPosition(clientId, Wire(robotArm), (int)axis, (int)part, QuantityValueType.FromQuantity(position), isAbsolute));
		}

		public void MoveToPositionSynchronized(Guid clientId, MachineObjectReference robotArm, RobotAxis axis, RobotAxis synchronizedAxis, RobotPart part, Quantity position)
		{
			Remote(p => p.MoveToPositionSynchronized(clientId, Wire(robotArm), (int)axis, (int)synchronizedAxis, (int)part, QuantityValueType.FromQuantity(position)));
		}

		public Vector GetHeadPosition(MachineObjectReference robotArm)
		{
			return Remote(p => p.GetHeadPosition(Wire(robotArm))).ToVector();
		}

		public Vector GetToolPosition(MachineObjectReference robotArm)
		{
			return Remote(p => p.GetToolPosition(Wire(robotArm))).ToVector();
		}

		public Vector GetToolTipPosition(MachineObjectReference robotArm)
		{
			return Remote(p => p.GetToolTipPosition(Wire(robotArm))).ToVector();
		}

		public void ExecutePlausibilityChecks()
		{
			Remote(p => p.ExecutePlausibilityChecks());
		}

		public void ResetAll(Guid clientId)
		{
			Remote(p => p.ResetAll(clientId));
		}

		#region Sessions

		/// <summary>
		/// Starts activities in a session of the robot.
		/// </summary>
		internal RemoteActivityExecution StartActivities(uint sessionId, IEnumerable<IActivityData> activities, AsyncCallback callback, object state)
		{
			if (activities == null)
			{
				throw new ArgumentNullException("activities");
			}
			// The sequence is enumerated once, so the null check and the conversion see the same
			// items.
			var list = activities.ToList();
			if (list.Any(a => a == null))
			{
				throw new ArgumentException("An activity is null.", "activities");
			}
			var wireActivities = list.Select(ActivityType.FromActivity).ToArray();
			// Registered before the request is sent, so an outcome that arrives before Remote
			// returns still finds its execution.
			var execution = new RemoteActivityExecution(Guid.NewGuid(), sessionId, callback, state);
			lock (runningExecutions)
			{
				runningExecutions.Add(execution.ExecutionId, execution);
			}
			try
			{
				Remote(p => p.StartActivities(connectionId, sessionId, execution.ExecutionId, wireActivities));
			}
			catch
			{
				lock (runningExecutions)
				{
					runningExecutions.Remove(execution.ExecutionId);
				}
				throw;
			}
			return execution;
		}

		/// <summary>
		/// Completes an execution with the outcome the robot sent.
		/// </summary>
		private void CompleteExecution(ActivitiesResultType outcome)
		{
			// A null outcome or an unknown id is ignored. Examples are a second outcome for the
			// same id, or one that arrives after FailRunningExecutions emptied the table.
			if (outcome == null)
			{
				return;
			}
			RemoteActivityExecution execution;
			lock (runningExecutions)
			{
				if (!runningExecutions.TryGetValue(outcome.ExecutionId, out execution))
				{
					return;
				}
				// Removal under the lock makes this thread the only one to complete the execution;
				// Complete then runs outside the lock.
				runningExecutions.Remove(outcome.ExecutionId);
			}
			try
			{
				if (outcome.Error != null)
				{
					execution.Complete(null, outcome.Error.ToException());
				}
				else
				{
					// Results are converted with the cached activity descriptions; a null results
					// array gives an empty list.
					var results = (outcome.Results ?? new ActivityResultType[0]).Select(r => (IActivityResultData)r.ToResult(DescribeActivity)).ToList();
					execution.Complete(results, null);
				}
			}
			catch (Exception e)
			{
				// An exception while converting the outcome is reported through the execution
				// instead of escaping to the event handling.
				execution.Complete(null, e);
			}
		}

		/// <summary>
		/// Fails the executions that still run (the connection was closed or lost).
		/// </summary>
		private void FailRunningExecutions(Exception error)
		{
			List<RemoteActivityExecution> executions;
			lock (runningExecutions)
			{
				// The table is copied and emptied under the lock, and Complete is called outside
				// it. Outcomes that arrive later for these ids are therefore ignored.
				executions = runningExecutions.Values.ToList();
				runningExecutions.Clear();
			}
			foreach (var execution in executions)
			{
				execution.Complete(null, error);
			}
		}

		/// <summary>
		/// Gets the executions of a session that still run.
		/// </summary>
		internal IList<RemoteActivityExecution> GetRunningExecutions(uint sessionId)
		{
			lock (runningExecutions)
			{
				// A snapshot list is returned, so the caller can enumerate it while executions
				// complete.
				return runningExecutions.Values.Where(e => e.SessionId == sessionId).ToList();
			}
		}

		internal void RequestAbort(uint sessionId)
		{
			Remote(p => p.RequestAbort(sessionId));
		}

		internal void EndActivitySession(uint sessionId)
		{
			// When not connected, ending a session sends nothing and does not fail.
			if (IsConnected)
			{
				Remote(p => p.EndActivitySession(sessionId));
			}
		}

		internal void EmitSessionStatusMessage(uint sessionId, StatusMessage message)
		{
			Remote(p => p.EmitSessionStatusMessage(sessionId, StatusMessageType.FromStatusMessage(message)));
		}

		internal void EmitActivityEvent(uint sessionId, ActivityEventData activityEvent)
		{
			// Only the event's name and time are sent.
			Remote(p => p.EmitActivityEvent(sessionId, activityEvent.Name, activityEvent.Time));
		}

		internal MachineObjectReference CreateVial(uint sessionId, MachineObjectReference source, int index)
		{
			var vial = Remote(p => p.CreateVial(sessionId, Wire(source), index));
			// A null reply gives a null reference.
			return vial != null ? vial.ToReference() : null;
		}

		internal IMachineObjectData GetVolatileObject(uint sessionId, MachineObjectReference reference)
		{
			return ToMachineObject(Remote(p => p.GetVolatileObject(sessionId, Wire(reference))));
		}

		internal void SuspendSystemFeatures(uint sessionId, SystemFeature features)
		{
			Remote(p => p.SuspendSystemFeatures(sessionId, features));
		}

		internal void ResumeSystemFeatures(uint sessionId, SystemFeature features)
		{
			Remote(p => p.ResumeSystemFeatures(sessionId, features));
		}

		#endregion
	}
}
