using System;
using System.ServiceModel;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace PalMachine
{
	/// <summary>
	/// The event channel of the machine web service: a client subscribes with the id of its connection, and the
	/// outbox of the connection sends the events to the callback of the channel.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	internal sealed class MachineEventsService : PalPlusMachineEventsSoap
	{
		private readonly ClientConnections connections;

		internal MachineEventsService(ClientConnections connections)
		{
			this.connections = connections;
		}

		public bool SubscribeEvents(Guid connectionId)
		{
			var connection = connections.Find(connectionId);
			if (connection == null)
			{
				return false;
			}
			connections.Touch(connectionId);
			connection.Attach(OperationContext.Current.GetCallbackChannel<PalPlusMachineEventsCallback>());
			return true;
		}

		public void UnsubscribeEvents(Guid connectionId)
		{
			var connection = connections.Find(connectionId);
			if (connection != null)
			{
				connection.Detach();
			}
		}

		public bool KeepAlive(Guid connectionId)
		{
			return connections.Touch(connectionId);
		}
	}
}
