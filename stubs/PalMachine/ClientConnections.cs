using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NLog;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Routing;

namespace PalMachine
{
	/// <summary>
	/// The connections of the remote clients: which client holds which role, and the events waiting for each
	/// connection. Every connection has an outbox that numbers its events and sends them in order over the event
	/// channel of the connection; events that happen before the client subscribes wait in the outbox.
	/// </summary>
	internal sealed class ClientConnections
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(ClientConnections).FullName);

		/// <summary>
		/// A connection whose client has not called for this long is closed (clients check their event channel
		/// every few seconds).
		/// </summary>
		private static readonly TimeSpan silenceLimit = TimeSpan.FromSeconds(30);

		private readonly object syncRoot = new object();
		private readonly Dictionary<Guid, Connection> connections = new Dictionary<Guid, Connection>();
		private readonly Timer expiryTimer;

		internal ClientConnections()
		{
			expiryTimer = new Timer(_ => CloseSilent(), null, TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10));
		}

		/// <summary>
		/// Raised (outside the lock) when a connection closed, with the connection and whether it was the last one of its client.
		/// </summary>
		internal event Action<Connection, bool> ConnectionClosed;

		/// <summary>
		/// Checks whether a client may connect with the role: a role other than none is held by one client at a time.
		/// </summary>
		internal ClientCheckType Check(Guid clientId, string role)
		{
			lock (syncRoot)
			{
				var holder = string.IsNullOrEmpty(role) ? null : connections.Values.FirstOrDefault(c => c.Role == role && c.ClientId != clientId);
				return holder == null
					? new ClientCheckType { Result = ClientCheckResult.NoError, Information = "The robot accepts the client." }
					: new ClientCheckType { Result = ClientCheckResult.RoleInUse, Information = string.Format("The role '{0}' is used by the client '{1}'.", role, holder.Label) };
			}
		}

		/// <summary>
		/// Opens a connection.
		/// </summary>
		/// <returns>True if it is the first connection of the client.</returns>
		internal bool Open(Guid clientId, Guid connectionId, string role, string label)
		{
			lock (syncRoot)
			{
				var check = Check(clientId, role);
				if (check.Result != ClientCheckResult.NoError)
				{
					throw new PalAccessDeniedException(check.Information);
				}
				bool first = connections.Values.All(c => c.ClientId != clientId);
				var connection = new Connection(this, connectionId, clientId, role, label);
				connections[connectionId] = connection;
				logger.Info("Client {0} ({1}, role '{2}') connected: {3}", clientId, label, role, connectionId);
				return first;
			}
		}

		/// <summary>
		/// Closes a connection (also when its client is gone).
		/// </summary>
		internal void Close(Guid connectionId)
		{
			Connection connection;
			bool last;
			lock (syncRoot)
			{
				if (!connections.TryGetValue(connectionId, out connection))
				{
					return;
				}
				connections.Remove(connectionId);
				last = connections.Values.All(c => c.ClientId != connection.ClientId);
			}
			connection.Stop();
			logger.Info("Client {0} ({1}) disconnected: {2}", connection.ClientId, connection.Label, connectionId);
			var handler = ConnectionClosed;
			if (handler != null)
			{
				handler(connection, last);
			}
		}

		internal Connection Find(Guid connectionId)
		{
			lock (syncRoot)
			{
				Connection connection;
				return connections.TryGetValue(connectionId, out connection) ? connection : null;
			}
		}

		/// <summary>
		/// Notes that the client of a connection called.
		/// </summary>
		/// <returns>False if the connection is not open.</returns>
		internal bool Touch(Guid connectionId)
		{
			var connection = Find(connectionId);
			if (connection == null)
			{
				return false;
			}
			connection.LastSeen = DateTime.UtcNow;
			return true;
		}

		/// <summary>
		/// Closes the connections whose clients went silent (gone without closing their session).
		/// </summary>
		private void CloseSilent()
		{
			DateTime limit = DateTime.UtcNow - silenceLimit;
			foreach (var connection in All.Where(c => c.LastSeen < limit))
			{
				logger.Warn("The client {0} ({1}) went silent.", connection.ClientId, connection.Label);
				Close(connection.Id);
			}
		}

		/// <summary>
		/// Closes every connection.
		/// </summary>
		internal void CloseAll()
		{
			expiryTimer.Dispose();
			foreach (var connection in All)
			{
				Close(connection.Id);
			}
		}

		internal IList<Connection> All
		{
			get
			{
				lock (syncRoot)
				{
					return connections.Values.ToList();
				}
			}
		}

		/// <summary>
		/// Sends an event to one connection.
		/// </summary>
		internal void Send(Guid connectionId, EventMessageType machineEvent)
		{
			var connection = Find(connectionId);
			if (connection != null)
			{
				connection.Enqueue(machineEvent);
			}
		}

		/// <summary>
		/// Sends an event to every connection.
		/// </summary>
		internal void Broadcast(EventMessageType machineEvent)
		{
			foreach (var connection in All)
			{
				connection.Enqueue(machineEvent);
			}
		}

		/// <summary>
		/// A connection of a client and its outbox.
		/// </summary>
		internal sealed class Connection
		{
			private readonly ClientConnections owner;
			private readonly BlockingCollection<EventMessageType> outbox = new BlockingCollection<EventMessageType>();
			private readonly object sendLock = new object();
			private PalPlusMachineEventsCallback callback;
			private Thread sender;
			private long sequence;

			internal Connection(ClientConnections owner, Guid id, Guid clientId, string role, string label)
			{
				this.owner = owner;
				Id = id;
				ClientId = clientId;
				Role = role;
				Label = label;
				DataLoggingSubscriptions = new List<int>();
				LastSeen = DateTime.UtcNow;
			}

			/// <summary>
			/// When the client last called for this connection.
			/// </summary>
			internal DateTime LastSeen { get; set; }

			internal Guid Id { get; private set; }

			internal Guid ClientId { get; private set; }

			internal string Role { get; private set; }

			internal string Label { get; private set; }

			/// <summary>
			/// The data logging subscriptions (ids of the status service) made for this connection.
			/// </summary>
			internal List<int> DataLoggingSubscriptions { get; private set; }

			/// <summary>
			/// The number of the last event put in the outbox.
			/// </summary>
			internal long Sequence
			{
				get { return Interlocked.Read(ref sequence); }
			}

			/// <summary>
			/// Numbers the event for this connection and puts it into the outbox.
			/// </summary>
			internal void Enqueue(EventMessageType machineEvent)
			{
				lock (sendLock)
				{
					var numbered = Copy(machineEvent);
					numbered.Sequence = Interlocked.Increment(ref sequence);
					try
					{
						outbox.Add(numbered);
					}
					catch (InvalidOperationException)
					{
						// The connection is closed.
					}
				}
			}

			/// <summary>
			/// Starts sending the outbox over the event channel of the client.
			/// </summary>
			internal void Attach(PalPlusMachineEventsCallback eventCallback)
			{
				lock (sendLock)
				{
					callback = eventCallback;
					if (sender == null)
					{
						sender = new Thread(Send) { IsBackground = true, Name = "Events " + Id };
						sender.Start();
					}
				}
			}

			internal void Detach()
			{
				lock (sendLock)
				{
					callback = null;
				}
			}

			internal void Stop()
			{
				outbox.CompleteAdding();
			}

			private void Send()
			{
				foreach (var machineEvent in outbox.GetConsumingEnumerable())
				{
					PalPlusMachineEventsCallback target;
					lock (sendLock)
					{
						target = callback;
					}
					if (target == null)
					{
						continue;
					}
					try
					{
						target.OnMachineEvent(machineEvent);
					}
					catch (Exception e)
					{
						logger.Warn("The client {0} ({1}) is gone: {2}", ClientId, Label, e.Message);
						ThreadPool.QueueUserWorkItem(_ => owner.Close(Id));
						return;
					}
				}
			}

			private static EventMessageType Copy(EventMessageType e)
			{
				return new EventMessageType
				{
					Kind = e.Kind,
					MachineObject = e.MachineObject,
					ChangedType = e.ChangedType,
					Parent = e.Parent,
					StateDescription = e.StateDescription,
					StatusMessage = e.StatusMessage,
					Notification = e.Notification,
					SubscriptionId = e.SubscriptionId,
					Packet = e.Packet,
					ActivitiesResult = e.ActivitiesResult,
					Name = e.Name,
					ArgsType = e.ArgsType,
					Args = e.Args,
				};
			}
		}
	}
}
