/*
 * Acts as the client-side handle for one activity session on the robot and forwards every call to
 * RemotePalPlusMachineService together with its sessionId. Activities start through
 * StartActivities, which returns an IAsyncResult. The End methods accept only a
 * RemoteActivityExecution of this same session, collect its results and, by default, rethrow the
 * first runtime error. Dispose ends the session once and logs a failure instead of throwing. After
 * that, the calls that start work or talk to the robot throw ObjectDisposedException, while the
 * End methods carry no such check and can still collect results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// An activity session on the robot, opened by <see cref="RemotePalPlusMachineService.BeginActivitySession"/>.
	/// </summary>
	internal sealed class RemoteActivitySession : IActivitySession
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(RemoteActivitySession).FullName);

		private readonly RemotePalPlusMachineService service;
		private readonly uint sessionId;
		/// <summary>
		/// Set once by Dispose and never cleared.
		/// </summary>
		private bool disposed;

		internal RemoteActivitySession(RemotePalPlusMachineService service, uint sessionId, string scopeName)
		{
			this.service = service;
			this.sessionId = sessionId;
			ScopeName = scopeName;
		}

		public string ScopeName { get; private set; }

		public IAsyncResult BeginExecuteActivity(IActivityData activity, AsyncCallback callback)
		{
			if (activity == null)
			{
				throw new ArgumentNullException("activity");
			}
			// A single activity is wrapped in a one-element array so it takes the batch path,
			// including the disposed check.
			return BeginExecuteActivities(new[] { activity }, callback);
		}

		public IActivityResultData EndExecuteActivity(IAsyncResult asyncResult)
		{
			// Always passes true, so a runtime error is thrown. FirstOrDefault gives null when the
			// execution returned no results.
			return EndExecuteActivities(asyncResult, true).FirstOrDefault();
		}

		public IAsyncResult BeginExecuteActivities(IEnumerable<IActivityData> activities, AsyncCallback callback)
		{
			CheckNotDisposed();
			return service.StartActivities(sessionId, activities, callback, null);
		}

		public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult asyncResult)
		{
			return EndExecuteActivities(asyncResult, true);
		}

		public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult asyncResult, bool throwRuntimeError)
		{
			var execution = asyncResult as RemoteActivityExecution;
			// Comparing the session id rejects an execution started by another session on the same
			// service.
			if (execution == null || execution.SessionId != sessionId)
			{
				throw new ArgumentException("The result does not belong to an execution of this session.", "asyncResult");
			}
			var results = execution.GetResults();
			if (throwRuntimeError)
			{
				// Only results of type ActivityResultData are inspected. The first failing one in
				// result order is thrown, and any later errors are not reported.
				var failed = results.OfType<ActivityResultData>().FirstOrDefault(r => r.RuntimeError != null);
				if (failed != null)
				{
					throw failed.RuntimeError;
				}
			}
			// With throwRuntimeError false, failed results are returned along with the rest, and
			// the caller must check each RuntimeError.
			return results;
		}

		public void RequestAbort()
		{
			RequestAbort(false);
		}

		public void RequestAbort(bool waitForAbort)
		{
			CheckNotDisposed();
			service.RequestAbort(sessionId);
			if (waitForAbort)
			{
				// Running executions are fetched after the abort request, and each wait has no
				// timeout, so this call blocks until every one of them has finished.
				foreach (var execution in service.GetRunningExecutions(sessionId))
				{
					execution.AsyncWaitHandle.WaitOne();
				}
			}
		}

		public void EmitStatusMessage(StatusMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}
			CheckNotDisposed();
			service.EmitSessionStatusMessage(sessionId, message);
		}

		public void EmitActivityEvent(ActivityEventData activityEvent)
		{
			if (activityEvent == null)
			{
				throw new ArgumentNullException("activityEvent");
			}
			CheckNotDisposed();
			service.EmitActivityEvent(sessionId, activityEvent);
		}

		public MachineObjectReference CreateVial(MachineObjectReference source, int index)
		{
			CheckNotDisposed();
			return service.CreateVial(sessionId, source, index);
		}

		public IMachineObjectData GetVolatileObject(MachineObjectReference reference)
		{
			CheckNotDisposed();
			return service.GetVolatileObject(sessionId, reference);
		}

		public void SuspendSystemFeatures(SystemFeature features)
		{
			CheckNotDisposed();
			service.SuspendSystemFeatures(sessionId, features);
		}

		public void ResumeSystemFeatures(SystemFeature features)
		{
			CheckNotDisposed();
			service.ResumeSystemFeatures(sessionId, features);
		}

		/// <summary>
		/// Ends the session on the robot.
		/// </summary>
		public void Dispose()
		{
			if (disposed)
			{
				return;
			}
			// Marked closed before the remote call, so a failed end is neither retried nor allows
			// further use.
			disposed = true;
			try
			{
				service.EndActivitySession(sessionId);
			}
			catch (Exception e)
			{
				// Only the exception message is logged, and Dispose does not throw for this call.
				logger.Warn("Ending the activity session {0} failed: {1}", sessionId, e.Message);
			}
		}

		private void CheckNotDisposed()
		{
			if (disposed)
			{
				throw new ObjectDisposedException(GetType().Name, string.Format("The activity session '{0}' is closed.", ScopeName));
			}
		}
	}
}
