using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// <see cref="IMachineStatusService"/> over the wire. The packets of a data logging subscription arrive on the
	/// event channel and go to the endpoint of the subscription; the subscriptions are renewed after a reconnection.
	/// </summary>
	public partial class RemotePalPlusMachineService : IMachineStatusService
	{
		private readonly Dictionary<int, DataLoggingSubscription> dataLoggingSubscriptions = new Dictionary<int, DataLoggingSubscription>();
		private int lastSubscriptionId;

		public event EventHandler<StatusEventArgs> StatusMessageChanged;

		public event EventHandler<NotificationEventArgs> NotificationReceived;

		/// <summary>
		/// Subscribes to data logging topics of the robot.
		/// </summary>
		/// <returns>The id of the subscription (greater than 0), or the value below 1 the robot answered.</returns>
		public int AddDataLoggingSubscription(Guid clientId, StatusSubscriptionData subscription)
		{
			if (subscription == null || subscription.Endpoint == null)
			{
				throw new ArgumentNullException("subscription");
			}
			CheckConnected();
			var entry = new DataLoggingSubscription { ClientId = clientId, Subscription = subscription };
			lock (dataLoggingSubscriptions)
			{
				entry.Id = ++lastSubscriptionId;
				dataLoggingSubscriptions.Add(entry.Id, entry);
			}
			int robotId;
			try
			{
				robotId = Remote(p => p.AddDataLoggingSubscription(clientId, connectionId, entry.Id, (int)subscription.Topics));
			}
			catch
			{
				Forget(entry.Id);
				throw;
			}
			if (robotId < 1)
			{
				Forget(entry.Id);
				return robotId;
			}
			entry.RobotId = robotId;
			return entry.Id;
		}

		public void RemoveDataLoggingSubscription(int subscriptionId)
		{
			DataLoggingSubscription entry;
			lock (dataLoggingSubscriptions)
			{
				if (!dataLoggingSubscriptions.TryGetValue(subscriptionId, out entry))
				{
					return;
				}
				dataLoggingSubscriptions.Remove(subscriptionId);
			}
			if (IsConnected)
			{
				Remote(p => p.RemoveDataLoggingSubscription(entry.RobotId));
			}
		}

		public void EmitStatusMessage(uint sessionId, StatusMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}
			Remote(p => p.EmitStatusMessage(sessionId, StatusMessageType.FromStatusMessage(message)));
		}

		private void Forget(int subscriptionId)
		{
			lock (dataLoggingSubscriptions)
			{
				dataLoggingSubscriptions.Remove(subscriptionId);
			}
		}

		/// <summary>
		/// Subscribes again on the robot for the subscriptions of the client (while a connection is opened).
		/// </summary>
		private void RenewDataLoggingSubscriptions()
		{
			List<DataLoggingSubscription> entries;
			lock (dataLoggingSubscriptions)
			{
				entries = dataLoggingSubscriptions.Values.ToList();
			}
			foreach (var entry in entries)
			{
				var current = entry;
				current.RobotId = Open(p => p.AddDataLoggingSubscription(current.ClientId, connectionId, current.Id, (int)current.Subscription.Topics));
			}
		}

		private void DeliverDataLoggingPacket(int subscriptionId, byte[] packet)
		{
			DataLoggingSubscription entry;
			lock (dataLoggingSubscriptions)
			{
				if (packet == null || !dataLoggingSubscriptions.TryGetValue(subscriptionId, out entry))
				{
					return;
				}
			}
			entry.Subscription.Endpoint.Deliver(DataLoggingPacketHelper.ToDataLoggingPacket(packet));
		}

		/// <summary>
		/// A data logging subscription of the client; <see cref="Id"/> is the id the client knows, and the robot
		/// sends the packets with it.
		/// </summary>
		private sealed class DataLoggingSubscription
		{
			internal int Id;
			internal int RobotId;
			internal Guid ClientId;
			internal StatusSubscriptionData Subscription;
		}
	}
}
