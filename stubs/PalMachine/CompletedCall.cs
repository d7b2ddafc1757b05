using System;
using System.Threading;

namespace PalMachine
{
	/// <summary>
	/// The result of an operation of the asynchronous pattern that ran synchronously (the contract of the
	/// machine web service declares some operations in both forms; the dispatcher calls the synchronous one).
	/// </summary>
	internal sealed class CompletedCall : IAsyncResult
	{
		private readonly object result;
		private readonly Exception error;
		private readonly ManualResetEvent completed = new ManualResetEvent(true);

		private CompletedCall(object result, Exception error, object asyncState)
		{
			this.result = result;
			this.error = error;
			AsyncState = asyncState;
		}

		public object AsyncState { get; private set; }

		public WaitHandle AsyncWaitHandle
		{
			get { return completed; }
		}

		public bool CompletedSynchronously
		{
			get { return true; }
		}

		public bool IsCompleted
		{
			get { return true; }
		}

		internal static IAsyncResult Run(Func<object> operation, AsyncCallback callback, object asyncState)
		{
			CompletedCall call;
			try
			{
				call = new CompletedCall(operation(), null, asyncState);
			}
			catch (Exception e)
			{
				call = new CompletedCall(null, e, asyncState);
			}
			if (callback != null)
			{
				callback(call);
			}
			return call;
		}

		internal static object End(IAsyncResult asyncResult)
		{
			var call = (CompletedCall)asyncResult;
			if (call.error != null)
			{
				throw call.error;
			}
			return call.result;
		}
	}
}
