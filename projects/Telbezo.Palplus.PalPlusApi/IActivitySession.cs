using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A session in which a client executes activities on the robot resources it opened the session for. The
	/// session ends when it is disposed.
	/// </summary>
	public interface IActivitySession : IDisposable
	{
		/// <summary>
		/// The name the session was opened with.
		/// </summary>
		string ScopeName { get; }

		/// <summary>
		/// Starts executing an activity.
		/// </summary>
		/// <param name="activity">The activity.</param>
		/// <param name="callback">Called when the activity ended, may be null.</param>
		IAsyncResult BeginExecuteActivity(IActivityData activity, AsyncCallback callback);

		/// <summary>
		/// Waits for the activity and returns its result; throws the runtime error of a failed activity.
		/// </summary>
		IActivityResultData EndExecuteActivity(IAsyncResult asyncResult);

		/// <summary>
		/// Starts executing activities one after the other.
		/// </summary>
		/// <param name="activities">The activities.</param>
		/// <param name="callback">Called when the last activity ended, may be null.</param>
		IAsyncResult BeginExecuteActivities(IEnumerable<IActivityData> activities, AsyncCallback callback);

		/// <summary>
		/// Waits for the activities and returns their results; throws the runtime error of a failed activity.
		/// </summary>
		IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult asyncResult);

		/// <summary>
		/// Waits for the activities and returns their results.
		/// </summary>
		/// <param name="asyncResult">The result of BeginExecuteActivities.</param>
		/// <param name="throwRuntimeError">True to throw the runtime error of a failed activity; false to return it
		/// in the result of the activity.</param>
		IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult asyncResult, bool throwRuntimeError);

		/// <summary>
		/// Asks the running activities to stop.
		/// </summary>
		void RequestAbort();

		/// <summary>
		/// Asks the running activities to stop.
		/// </summary>
		/// <param name="waitForAbort">True to return only when the activities have stopped.</param>
		void RequestAbort(bool waitForAbort);

		/// <summary>
		/// Sends a status message to the clients of the machine.
		/// </summary>
		void EmitStatusMessage(StatusMessage message);

		/// <summary>
		/// Reports an event of the running activities.
		/// </summary>
		void EmitActivityEvent(ActivityEventData activityEvent);

		/// <summary>
		/// Creates a volatile vial (existing for this session only) at a position of a tray or rack.
		/// </summary>
		/// <param name="source">The tray or rack.</param>
		/// <param name="index">The position.</param>
		/// <returns>The reference to the new vial.</returns>
		MachineObjectReference CreateVial(MachineObjectReference source, int index);

		/// <summary>
		/// Gets a volatile object of the session, null if there is none.
		/// </summary>
		IMachineObjectData GetVolatileObject(MachineObjectReference reference);

		/// <summary>
		/// Suspends machine features while the session runs.
		/// </summary>
		void SuspendSystemFeatures(SystemFeature features);

		/// <summary>
		/// Resumes features suspended by <see cref="SuspendSystemFeatures"/>.
		/// </summary>
		void ResumeSystemFeatures(SystemFeature features);
	}
}
