using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Routing;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The event channel: the events of the robot arrive numbered on a duplex channel, are put in order and raised
	/// one after the other on a dispatcher thread (the .NET events of the services, the data logging endpoints and
	/// the consumers registered with <see cref="RegisterEventConsumer"/>).
	/// </summary>
	public partial class RemotePalPlusMachineService
	{
		/// <summary>
		/// How often the event channel checks that the robot is there.
		/// </summary>
		private static readonly TimeSpan keepAliveInterval = TimeSpan.FromSeconds(5);

		private readonly object eventLock = new object();
		private readonly List<KeyValuePair<string, Action<object, object>>> eventConsumers = new List<KeyValuePair<string, Action<object, object>>>();
		private readonly Dictionary<string, XmlSerializer> argumentSerializers = new Dictionary<string, XmlSerializer>();
		private BlockingCollection<EventMessageType> dispatchQueue;
		private Thread dispatcherThread;
		private EventChannel eventChannel;

		/// <summary>
		/// The sequence number of the last event raised (see <see cref="WaitForEvents"/>).
		/// </summary>
		private long dispatchedSequence;

		/// <summary>
		/// Registers a consumer of the named events of the robot (for example "SequenceStarted"); an empty name
		/// registers it for all named events. The consumer gets the event message (<see cref="EventMessageType"/>)
		/// and the arguments of the event.
		/// </summary>
		public void RegisterEventConsumer(string eventName, Action<object, object> consumer)
		{
			if (consumer == null)
			{
				throw new ArgumentNullException("consumer");
			}
			var entry = new KeyValuePair<string, Action<object, object>>(eventName ?? string.Empty, consumer);
			lock (eventLock)
			{
				if (!eventConsumers.Any(e => e.Key == entry.Key && e.Value == consumer))
				{
					eventConsumers.Add(entry);
				}
			}
		}

		private void OpenEventChannel(Uri address)
		{
			lock (eventLock)
			{
				dispatchedSequence = 0;
				if (dispatcherThread == null)
				{
					dispatchQueue = new BlockingCollection<EventMessageType>();
					var queue = dispatchQueue;
					dispatcherThread = new Thread(() => Dispatch(queue)) { IsBackground = true, Name = "PalPlus remote events" };
					dispatcherThread.Start();
				}
			}
			var channel = new EventChannel(this, connectionId);
			eventChannel = channel;
			channel.Open(address);
		}

		private void CloseEventChannel(bool abort)
		{
			var channel = eventChannel;
			eventChannel = null;
			if (channel != null)
			{
				channel.Close(abort);
			}
		}

		private void StopDispatcher()
		{
			lock (eventLock)
			{
				if (dispatchQueue != null)
				{
					dispatchQueue.CompleteAdding();
				}
				dispatcherThread = null;
			}
		}

		/// <summary>
		/// Waits until the events the robot has sent to this connection so far have been raised, so that the
		/// mirrored configuration shows the changes of a call that just returned.
		/// </summary>
		private void WaitForEvents()
		{
			if (Thread.CurrentThread == dispatcherThread)
			{
				// A handler of an event changed the robot; its own events follow once it returns.
				return;
			}
			long sequence = Remote(p => p.GetEventSequence(connectionId));
			DateTime end = DateTime.UtcNow + TimeSpan.FromSeconds(30);
			lock (eventLock)
			{
				while (Interlocked.Read(ref dispatchedSequence) < sequence && IsConnected)
				{
					TimeSpan left = end - DateTime.UtcNow;
					if (left <= TimeSpan.Zero)
					{
						logger.Warn("The events up to {0} did not arrive in time (last raised: {1}).", sequence, dispatchedSequence);
						return;
					}
					Monitor.Wait(eventLock, left < TimeSpan.FromSeconds(1) ? left : TimeSpan.FromSeconds(1));
				}
			}
		}

		/// <summary>
		/// Takes an event of the channel: completions of activities are handled at once (a handler that waits for
		/// an activity must not block them), all others are raised in order by the dispatcher.
		/// </summary>
		private void OnEventReceived(EventMessageType machineEvent)
		{
			if (machineEvent.Kind == EventMessageType.ActivitiesCompletedKind)
			{
				CompleteExecution(machineEvent.ActivitiesResult);
			}
			var queue = dispatchQueue;
			try
			{
				queue.Add(machineEvent);
			}
			catch (InvalidOperationException)
			{
				// The service is disposed.
			}
		}

		private void Dispatch(BlockingCollection<EventMessageType> queue)
		{
			foreach (var machineEvent in queue.GetConsumingEnumerable())
			{
				try
				{
					Raise(machineEvent);
				}
				catch (Exception e)
				{
					logger.ErrorException(string.Format("Handling the event {0} ({1}) failed.", machineEvent.Sequence, machineEvent.Kind), e);
				}
				lock (eventLock)
				{
					Interlocked.Exchange(ref dispatchedSequence, machineEvent.Sequence);
					Monitor.PulseAll(eventLock);
				}
			}
		}

		private void Raise(EventMessageType machineEvent)
		{
			switch (machineEvent.Kind)
			{
				case EventMessageType.MachineObjectChangedKind:
					OnMachineObjectChanged(machineEvent);
					break;
				case EventMessageType.OperationModeChangedKind:
					RaiseEvent(OperationModeChanged, new StateDescriptionEventArgs(machineEvent.StateDescription != null ? machineEvent.StateDescription.ToStateDescription() : null));
					break;
				case EventMessageType.SystemAlarmsChangedKind:
					RaiseEvent(SystemAlarmsChanged, EventArgs.Empty);
					break;
				case EventMessageType.StatusMessageKind:
					RaiseEvent(StatusMessageChanged, new StatusEventArgs(machineEvent.StatusMessage != null ? machineEvent.StatusMessage.ToStatusMessage() : null));
					break;
				case EventMessageType.NotificationKind:
					RaiseEvent(NotificationReceived, new NotificationEventArgs((Notification)machineEvent.Notification));
					break;
				case EventMessageType.DataLoggingKind:
					DeliverDataLoggingPacket(machineEvent.SubscriptionId, machineEvent.Packet);
					break;
				case EventMessageType.NamedKind:
					DeliverNamedEvent(machineEvent);
					break;
				case EventMessageType.ActivitiesCompletedKind:
					break;
				default:
					logger.Warn("Unknown event kind {0}", machineEvent.Kind);
					break;
			}
		}

		private void OnMachineObjectChanged(EventMessageType machineEvent)
		{
			var changedType = (MachineObjectChangedType)machineEvent.ChangedType;
			if (changedType != MachineObjectChangedType.Modified && changedType != MachineObjectChangedType.Updated
				&& changedType != MachineObjectChangedType.StateChanged && changedType != MachineObjectChangedType.DataObjectParametersChanged)
			{
				InvalidateAvailableActivities();
			}
			IMachineObjectData machineObject = machineEvent.MachineObject != null ? machineEvent.MachineObject.ToMachineObject(DescribeMachineObject) : null;
			var parent = machineEvent.Parent != null ? machineEvent.Parent.ToReference() : null;
			UpdateMirror(machineObject, changedType);
			RaiseEvent(MachineObjectChanged, new MachineObjectEventArgs(machineObject, parent, changedType));
		}

		private void DeliverNamedEvent(EventMessageType machineEvent)
		{
			object args = null;
			if (machineEvent.Args != null && !string.IsNullOrEmpty(machineEvent.ArgsType))
			{
				var serializer = GetArgumentSerializer(machineEvent.ArgsType);
				if (serializer == null)
				{
					logger.Warn("The arguments of the event {0} are of the unknown type {1}.", machineEvent.Name, machineEvent.ArgsType);
				}
				else
				{
					using (var reader = new XmlNodeReader(machineEvent.Args))
					{
						args = serializer.Deserialize(reader);
					}
				}
			}
			List<Action<object, object>> consumers;
			lock (eventLock)
			{
				consumers = eventConsumers.Where(c => c.Key.Length == 0 || c.Key == machineEvent.Name).Select(c => c.Value).ToList();
			}
			foreach (var consumer in consumers)
			{
				try
				{
					consumer(machineEvent, args);
				}
				catch (Exception e)
				{
					logger.ErrorException(string.Format("A consumer of the event {0} failed.", machineEvent.Name), e);
				}
			}
		}

		/// <summary>
		/// Gets the serializer of the arguments of named events (by assembly-qualified type name, or by full
		/// name among the loaded assemblies); null if the type is not known.
		/// </summary>
		private XmlSerializer GetArgumentSerializer(string typeName)
		{
			lock (argumentSerializers)
			{
				XmlSerializer serializer;
				if (!argumentSerializers.TryGetValue(typeName, out serializer))
				{
					Type type = Type.GetType(typeName, false);
					if (type == null)
					{
						string fullName = typeName.Split(',')[0].Trim();
						type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);
					}
					serializer = type != null ? new XmlSerializer(type) : null;
					argumentSerializers[typeName] = serializer;
				}
				return serializer;
			}
		}

		private void RaiseEvent<T>(EventHandler<T> handler, T args) where T : EventArgs
		{
			if (handler != null)
			{
				handler(this, args);
			}
		}

		private void RaiseEvent(EventHandler handler, EventArgs args)
		{
			if (handler != null)
			{
				handler(this, args);
			}
		}

		/// <summary>
		/// The client end of the event channel of one connection. It subscribes for the connection, checks every
		/// few seconds that the robot answers, and reports a failed channel as a lost connection.
		/// </summary>
		[CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
		private sealed class EventChannel : PalPlusMachineEventsCallback
		{
			private readonly RemotePalPlusMachineService service;
			private readonly Guid connectionId;
			private readonly SortedDictionary<long, EventMessageType> early = new SortedDictionary<long, EventMessageType>();
			private DuplexChannelFactory<PalPlusMachineEventsSoap> factory;
			private PalPlusMachineEventsSoap channel;
			private Timer keepAliveTimer;
			private long nextSequence = 1;
			private volatile bool closed;
			private long lastEventTicks;

			internal EventChannel(RemotePalPlusMachineService service, Guid connectionId)
			{
				this.service = service;
				this.connectionId = connectionId;
			}

			internal void Open(Uri address)
			{
				factory = new DuplexChannelFactory<PalPlusMachineEventsSoap>(new InstanceContext(this), TcpTransportFactory.CreateDuplexBinding(), new EndpointAddress(address));
				factory.Open();
				channel = factory.CreateChannel();
				var communicationObject = (ICommunicationObject)channel;
				communicationObject.Open();
				communicationObject.Faulted += (sender, e) => Lost(new CommunicationException("The event channel failed."));
				if (!channel.SubscribeEvents(connectionId))
				{
					throw new PalInvalidOperationException("The robot refused the event channel of the connection.");
				}
				keepAliveTimer = new Timer(KeepAlive, null, keepAliveInterval, Timeout.InfiniteTimeSpan);
			}

			internal void Close(bool abort)
			{
				closed = true;
				var timer = keepAliveTimer;
				if (timer != null)
				{
					timer.Dispose();
				}
				var communicationObject = channel as ICommunicationObject;
				if (communicationObject != null)
				{
					try
					{
						if (!abort && communicationObject.State == CommunicationState.Opened)
						{
							channel.UnsubscribeEvents(connectionId);
							communicationObject.Close(TimeSpan.FromMilliseconds(500));
						}
					}
					catch (Exception e)
					{
						logger.Debug("Closing the event channel: {0}", e.Message);
					}
					communicationObject.Abort();
				}
				if (factory != null)
				{
					factory.Abort();
				}
			}

			public void OnMachineEvent(EventMessageType machineEvent)
			{
				if (closed || machineEvent == null)
				{
					return;
				}
				Interlocked.Exchange(ref lastEventTicks, DateTime.UtcNow.Ticks);
				var ready = new List<EventMessageType>();
				lock (early)
				{
					if (machineEvent.Sequence < nextSequence)
					{
						return;
					}
					early[machineEvent.Sequence] = machineEvent;
					EventMessageType next;
					while (early.TryGetValue(nextSequence, out next))
					{
						early.Remove(nextSequence);
						nextSequence++;
						ready.Add(next);
					}
					// The events are handed on under the lock, so that they keep their order.
					foreach (var e in ready)
					{
						service.OnEventReceived(e);
					}
				}
			}

			private void KeepAlive(object state)
			{
				if (closed)
				{
					return;
				}
				long sent = DateTime.UtcNow.Ticks;
				try
				{
					if (!channel.KeepAlive(connectionId))
					{
						Lost(new PalInvalidOperationException("The robot closed the session of the connection."));
						return;
					}
				}
				catch (TimeoutException) when (Interlocked.Read(ref lastEventTicks) > sent)
				{
					// The answer waits behind the events still coming in (Mono's net.tcp channel takes them in
					// one at a time, about ten a second): the robot is there.
					logger.Debug("The keep-alive answer is behind the incoming events.");
				}
				catch (Exception e)
				{
					Lost(e);
					return;
				}
				if (!closed)
				{
					try
					{
						keepAliveTimer.Change(keepAliveInterval, Timeout.InfiniteTimeSpan);
					}
					catch (ObjectDisposedException)
					{
						// Closed meanwhile.
					}
				}
			}

			private void Lost(Exception reason)
			{
				if (!closed)
				{
					service.OnConnectionLost(connectionId, reason);
				}
			}
		}
	}
}
