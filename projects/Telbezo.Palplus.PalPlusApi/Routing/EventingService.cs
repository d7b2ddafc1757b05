using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using NLog;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	/// <summary>
	/// The event channel of a router (<see cref="RouterService"/>): the clients of the router subscribe here with the
	/// id of their connection to the robot, as they would at the robot. For each subscriber the service opens the
	/// same subscription at the robot's event channel and passes the robot's events of that connection on to the
	/// subscriber (the robot sends the events of a connection, such as ended activities, only on its own channel).
	/// Events the owner of the router receives (<see cref="OnEventAvailable"/>) go to the subscribers whose own
	/// channel to the robot could not be opened.
	/// </summary>
	public sealed class EventingService : IDisposable
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		private readonly ITransportFactory transport;
		private readonly object syncRoot = new object();
		private readonly Dictionary<Guid, Subscriber> subscribers = new Dictionary<Guid, Subscriber>();
		private ServiceHost host;
		private Uri upstream;

		/// <summary>
		/// Initializes a new instance of the <see cref="EventingService"/> class.
		/// </summary>
		/// <param name="transport">The transport the clients of the router use (duplex).</param>
		public EventingService(ITransportFactory transport)
		{
			if (transport == null)
			{
				throw new ArgumentNullException("transport");
			}
			this.transport = transport;
		}

		/// <summary>
		/// Gets the port the event channel is served on (0 while it is not served).
		/// </summary>
		internal int Port { get; private set; }

		/// <summary>
		/// Serves the event channel at the given host and port.
		/// </summary>
		internal void Start(string listenHost, int port)
		{
			lock (syncRoot)
			{
				if (host != null)
				{
					return;
				}
				Uri address = transport.GetEndpointUri(listenHost, port, RemoteProtocol.EventServiceName);
				var serviceHost = new ServiceHost(new Endpoint(this));
				serviceHost.AddServiceEndpoint(typeof(PalPlusMachineEventsSoap), transport.CreateBinding(), address);
				serviceHost.Open();
				host = serviceHost;
				Port = port;
				logger.Info("Router event channel open at {0}.", address);
			}
			WarmUp(port);
		}

		/// <summary>
		/// Sets the event channel of the robot, where the subscriptions of the clients are opened.
		/// </summary>
		internal void SetUpstream(Uri robotEventChannel)
		{
			lock (syncRoot)
			{
				upstream = robotEventChannel;
			}
		}

		/// <summary>
		/// Stops serving the event channel and closes the subscriptions.
		/// </summary>
		internal void Stop()
		{
			ServiceHost serviceHost;
			List<Subscriber> closing;
			lock (syncRoot)
			{
				serviceHost = host;
				host = null;
				Port = 0;
				closing = subscribers.Values.ToList();
				subscribers.Clear();
			}
			foreach (var subscriber in closing)
			{
				subscriber.CloseRelay();
			}
			if (serviceHost != null)
			{
				try
				{
					serviceHost.Close(TimeSpan.FromSeconds(2));
				}
				catch (Exception e)
				{
					logger.Debug("Closing the router event channel: {0}", e.Message);
					serviceHost.Abort();
				}
			}
		}

		/// <summary>
		/// Passes an event of the robot on to the subscribers that have no channel of their own to the robot.
		/// </summary>
		/// <param name="message">The event.</param>
		public void OnEventAvailable(EventMessageType message)
		{
			if (message == null)
			{
				return;
			}
			List<Subscriber> receivers;
			lock (syncRoot)
			{
				receivers = subscribers.Values.Where(s => !s.HasRelay).ToList();
			}
			foreach (var subscriber in receivers)
			{
				Deliver(subscriber, message);
			}
		}

		public void Dispose()
		{
			Stop();
		}

		private bool Subscribe(Guid connectionId, PalPlusMachineEventsCallback callback)
		{
			Subscriber previous;
			var subscriber = new Subscriber(connectionId, callback);
			Uri robotChannel;
			lock (syncRoot)
			{
				subscribers.TryGetValue(connectionId, out previous);
				subscribers[connectionId] = subscriber;
				robotChannel = upstream;
			}
			if (previous != null)
			{
				previous.CloseRelay();
			}
			if (robotChannel == null)
			{
				logger.Warn("Client connection {0} subscribed before the robot's event channel is known; it gets the router's events only.", connectionId);
				return true;
			}
			try
			{
				return subscriber.OpenRelay(robotChannel, this);
			}
			catch (Exception e)
			{
				logger.Warn("The event channel of client connection {0} to the robot could not be opened ({1}); it gets the router's events only.", connectionId, e.Message);
				subscriber.CloseRelay();
				return true;
			}
		}

		private void Unsubscribe(Guid connectionId)
		{
			Subscriber subscriber;
			lock (syncRoot)
			{
				if (subscribers.TryGetValue(connectionId, out subscriber))
				{
					subscribers.Remove(connectionId);
				}
			}
			if (subscriber != null)
			{
				subscriber.Unsubscribe();
				subscriber.CloseRelay();
			}
		}

		private bool KeepAlive(Guid connectionId)
		{
			Subscriber subscriber;
			lock (syncRoot)
			{
				subscribers.TryGetValue(connectionId, out subscriber);
			}
			if (subscriber == null)
			{
				return false;
			}
			return subscriber.KeepAlive();
		}

		/// <summary>
		/// Sends an event to a subscriber; a subscriber that is gone is dropped.
		/// </summary>
		private void Deliver(Subscriber subscriber, EventMessageType message)
		{
			try
			{
				subscriber.Callback.OnMachineEvent(message);
			}
			catch (Exception e)
			{
				logger.Debug("Client connection {0} does not take events anymore: {1}", subscriber.ConnectionId, e.Message);
				bool removed;
				lock (syncRoot)
				{
					Subscriber current;
					removed = subscribers.TryGetValue(subscriber.ConnectionId, out current) && current == subscriber && subscribers.Remove(subscriber.ConnectionId);
				}
				if (removed)
				{
					subscriber.CloseRelay();
				}
			}
		}

		/// <summary>
		/// One call to the own endpoint: the first connections to a freshly opened net.tcp listener can hang under
		/// Mono otherwise.
		/// </summary>
		private void WarmUp(int port)
		{
			var factory = new DuplexChannelFactory<PalPlusMachineEventsSoap>(new InstanceContext(new Relay(null, null)), transport.CreateBinding(),
				new EndpointAddress(transport.GetEndpointUri("127.0.0.1", port, RemoteProtocol.EventServiceName)));
			try
			{
				factory.Open();
				factory.CreateChannel().KeepAlive(Guid.Empty);
				factory.Close(TimeSpan.FromSeconds(1));
			}
			catch (Exception e)
			{
				logger.Debug("Warming up the router event channel: {0}", e.Message);
				factory.Abort();
			}
		}

		/// <summary>
		/// The served event channel (one instance for all clients).
		/// </summary>
		[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, AddressFilterMode = AddressFilterMode.Any)]
		private sealed class Endpoint : PalPlusMachineEventsSoap
		{
			private readonly EventingService owner;

			internal Endpoint(EventingService owner)
			{
				this.owner = owner;
			}

			public bool SubscribeEvents(Guid connectionId)
			{
				return owner.Subscribe(connectionId, OperationContext.Current.GetCallbackChannel<PalPlusMachineEventsCallback>());
			}

			public void UnsubscribeEvents(Guid connectionId)
			{
				owner.Unsubscribe(connectionId);
			}

			public bool KeepAlive(Guid connectionId)
			{
				return owner.KeepAlive(connectionId);
			}
		}

		/// <summary>
		/// Receives the robot's events of one connection and passes them on to its subscriber.
		/// </summary>
		[CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
		private sealed class Relay : PalPlusMachineEventsCallback
		{
			private readonly EventingService owner;
			private readonly Subscriber subscriber;

			internal Relay(EventingService owner, Subscriber subscriber)
			{
				this.owner = owner;
				this.subscriber = subscriber;
			}

			public void OnMachineEvent(EventMessageType machineEvent)
			{
				if (owner != null && subscriber != null)
				{
					owner.Deliver(subscriber, machineEvent);
				}
			}
		}

		/// <summary>
		/// A client connection subscribed here, with its channel to the robot.
		/// </summary>
		private sealed class Subscriber
		{
			private DuplexChannelFactory<PalPlusMachineEventsSoap> relayFactory;
			private PalPlusMachineEventsSoap relay;

			internal Subscriber(Guid connectionId, PalPlusMachineEventsCallback callback)
			{
				ConnectionId = connectionId;
				Callback = callback;
			}

			internal Guid ConnectionId { get; private set; }

			internal PalPlusMachineEventsCallback Callback { get; private set; }

			internal bool HasRelay
			{
				get { return relay != null; }
			}

			/// <summary>
			/// Subscribes the connection at the robot's event channel; returns what the robot answers.
			/// </summary>
			internal bool OpenRelay(Uri robotChannel, EventingService owner)
			{
				var factory = new DuplexChannelFactory<PalPlusMachineEventsSoap>(new InstanceContext(new Relay(owner, this)),
					TcpTransportFactory.CreateDuplexBinding(), new EndpointAddress(robotChannel));
				factory.Open();
				var channel = factory.CreateChannel();
				relayFactory = factory;
				bool subscribed = channel.SubscribeEvents(ConnectionId);
				relay = subscribed ? channel : null;
				return subscribed;
			}

			internal bool KeepAlive()
			{
				var channel = relay;
				if (channel == null)
				{
					return true;
				}
				try
				{
					return channel.KeepAlive(ConnectionId);
				}
				catch (Exception e)
				{
					logger.Debug("Keep alive of client connection {0} at the robot failed: {1}", ConnectionId, e.Message);
					return false;
				}
			}

			internal void Unsubscribe()
			{
				var channel = relay;
				if (channel == null)
				{
					return;
				}
				try
				{
					channel.UnsubscribeEvents(ConnectionId);
				}
				catch (Exception e)
				{
					logger.Debug("Unsubscribing client connection {0} at the robot failed: {1}", ConnectionId, e.Message);
				}
			}

			internal void CloseRelay()
			{
				var factory = relayFactory;
				relayFactory = null;
				relay = null;
				if (factory == null)
				{
					return;
				}
				try
				{
					// Closing a duplex channel times out under Mono: close briefly, then abort.
					factory.Close(TimeSpan.FromMilliseconds(200));
				}
				catch (Exception)
				{
					factory.Abort();
				}
			}
		}
	}
}
