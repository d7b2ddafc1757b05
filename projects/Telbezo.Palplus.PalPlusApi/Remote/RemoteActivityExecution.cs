using System;
using System.Collections.Generic;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Activities that run on the robot for a session of a remote client: the <see cref="IAsyncResult"/> of
	/// <see cref="IActivitySession.BeginExecuteActivities"/>. It completes when the robot reports the results, or
	/// with an error when the execution failed or the connection went away.
	/// </summary>
	internal sealed class RemoteActivityExecution : IAsyncResult
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(RemoteActivityExecution).FullName);

		private readonly ManualResetEvent completedEvent = new ManualResetEvent(false);
		private readonly AsyncCallback callback;
		private IList<IActivityResultData> results;
		private Exception error;
		private int completed;

		internal RemoteActivityExecution(Guid executionId, uint sessionId, AsyncCallback callback, object asyncState)
		{
			ExecutionId = executionId;
			SessionId = sessionId;
			this.callback = callback;
			AsyncState = asyncState;
		}

		/// <summary>
		/// The id the robot reports the completion with.
		/// </summary>
		internal Guid ExecutionId { get; private set; }

		/// <summary>
		/// The session on the robot the activities run in.
		/// </summary>
		internal uint SessionId { get; private set; }

		public object AsyncState { get; private set; }

		public WaitHandle AsyncWaitHandle
		{
			get { return completedEvent; }
		}

		public bool CompletedSynchronously
		{
			get { return false; }
		}

		public bool IsCompleted
		{
			get { return completed != 0; }
		}

		/// <summary>
		/// Completes the execution (once) and calls the callback on a pool thread.
		/// </summary>
		internal void Complete(IList<IActivityResultData> activityResults, Exception executionError)
		{
			if (Interlocked.Exchange(ref completed, 1) != 0)
			{
				return;
			}
			results = activityResults;
			error = executionError;
			completedEvent.Set();
			if (callback != null)
			{
				ThreadPool.QueueUserWorkItem(_ =>
				{
					try
					{
						callback(this);
					}
					catch (Exception e)
					{
						logger.ErrorException("The callback of an activity execution failed.", e);
					}
				});
			}
		}

		/// <summary>
		/// Waits for the execution and returns the results of the activities; throws the error of a failed execution.
		/// </summary>
		internal IList<IActivityResultData> GetResults()
		{
			completedEvent.WaitOne();
			if (error != null)
			{
				throw error;
			}
			return results;
		}
	}
}
