using System;
using System.Collections.Generic;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Receives data logging packets (<see cref="Telbezo.Palplus.Base.DataLoggingPacket"/>) of a subscription.
	/// </summary>
	public class DataLoggerEndpoint
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(DataLoggerEndpoint).FullName);

		private readonly Action<object> callback;
		private readonly bool asynchronous;
		private readonly Queue<object> pending = new Queue<object>();
		private bool delivering;

		private DataLoggerEndpoint(Action<object> callback, bool asynchronous)
		{
			if (callback == null)
			{
				throw new ArgumentNullException("callback");
			}
			this.callback = callback;
			this.asynchronous = asynchronous;
		}

		/// <summary>
		/// Creates an endpoint in this process that passes each packet to the callback.
		/// </summary>
		/// <param name="callback">Receives each packet.</param>
		/// <param name="asynchronous">True to call the callback on a worker thread (packets keep their order), so
		/// the publisher is not held up; false to call it on the publishing thread.</param>
		public static DataLoggerEndpoint CreateLocal(Action<object> callback, bool asynchronous = false)
		{
			return new DataLoggerEndpoint(callback, asynchronous);
		}

		/// <summary>
		/// Passes a packet to the callback.
		/// </summary>
		internal void Deliver(object packet)
		{
			if (!asynchronous)
			{
				Invoke(packet);
				return;
			}
			lock (pending)
			{
				pending.Enqueue(packet);
				if (delivering)
				{
					return;
				}
				delivering = true;
			}
			ThreadPool.QueueUserWorkItem(_ => DeliverPending());
		}

		private void DeliverPending()
		{
			while (true)
			{
				object packet;
				lock (pending)
				{
					if (pending.Count == 0)
					{
						delivering = false;
						return;
					}
					packet = pending.Dequeue();
				}
				Invoke(packet);
			}
		}

		private void Invoke(object packet)
		{
			try
			{
				callback(packet);
			}
			catch (Exception ex)
			{
				logger.ErrorException("Data logging endpoint failed to handle a packet.", ex);
			}
		}
	}
}
