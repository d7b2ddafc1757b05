using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using NLog;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	/// <summary>
	/// Serves the services of a robot at an endpoint of its own, for clients that reach the robot through the owner
	/// of the router (<see cref="IRoutingController"/>, a client connected to the robot): every request that comes in
	/// (machine web service or any other service of the robot, by its path) goes on to the robot and its reply back.
	/// The session a client opens is pointed at the router's event channel (<see cref="EventingService"/>), served
	/// on the port after the router's port.
	/// </summary>
	public sealed class RouterService : IDisposable
	{
		private const string OpenClientSessionAction = "http://telbezo.ch/pal3/api/v1/OpenClientSession";

		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		private readonly IRoutingController controller;
		private readonly EventingService eventingService;
		private readonly object syncRoot = new object();
		private readonly Dictionary<Uri, ChannelFactory<IMessageForwarder>> robotChannels = new Dictionary<Uri, ChannelFactory<IMessageForwarder>>();
		private ServiceHost host;
		private string robotHost;
		private int robotPort;

		/// <summary>
		/// Initializes a new instance of the <see cref="RouterService"/> class.
		/// </summary>
		/// <param name="controller">The owner of the router, which gives the transports.</param>
		/// <param name="eventingService">The event channel served to the clients.</param>
		public RouterService(IRoutingController controller, EventingService eventingService)
		{
			if (controller == null)
			{
				throw new ArgumentNullException("controller");
			}
			if (eventingService == null)
			{
				throw new ArgumentNullException("eventingService");
			}
			this.controller = controller;
			this.eventingService = eventingService;
		}

		/// <summary>
		/// Gets or sets the status service of the owner's connection to the robot (set when the owner connects).
		/// </summary>
		public IMachineStatusService StatusService { get; set; }

		/// <summary>
		/// Sets the robot the requests go to (the endpoint the owner is connected to).
		/// </summary>
		/// <param name="host">The host of the robot.</param>
		/// <param name="port">The port of the robot.</param>
		public void SetEndpoint(string host, int port)
		{
			List<ChannelFactory<IMessageForwarder>> previous;
			lock (syncRoot)
			{
				robotHost = host;
				robotPort = port;
				previous = new List<ChannelFactory<IMessageForwarder>>(robotChannels.Values);
				robotChannels.Clear();
			}
			foreach (var factory in previous)
			{
				CloseFactory(factory);
			}
			logger.Debug("Router forwards to {0}:{1}.", host, port);
		}

		/// <summary>
		/// Starts serving at the endpoint (and the event channel at the next port).
		/// </summary>
		/// <param name="endpoint">The address and port to serve at.</param>
		public void Start(IPEndPoint endpoint)
		{
			if (endpoint == null)
			{
				throw new ArgumentNullException("endpoint");
			}
			var incoming = controller.GetIncomingTransport();
			string listenHost = IPAddress.Any.Equals(endpoint.Address) ? Dns.GetHostName() : endpoint.Address.ToString();
			lock (syncRoot)
			{
				if (host != null)
				{
					throw new InvalidOperationException("The router is running already.");
				}
				var serviceHost = new ServiceHost(new Forwarder(this));
				serviceHost.AddServiceEndpoint(typeof(IMessageForwarder), incoming.CreateBinding(), incoming.GetEndpointUri(listenHost, endpoint.Port, RemoteProtocol.MachineServiceName));
				serviceHost.Open();
				host = serviceHost;
			}
			eventingService.Start(listenHost, endpoint.Port + 1);
			logger.Info("Router serving at {0}:{1} (events at port {2}).", listenHost, endpoint.Port, endpoint.Port + 1);
			WarmUp(endpoint.Port);
		}

		/// <summary>
		/// Stops serving.
		/// </summary>
		public void Stop()
		{
			ServiceHost serviceHost;
			List<ChannelFactory<IMessageForwarder>> factories;
			lock (syncRoot)
			{
				serviceHost = host;
				host = null;
				factories = new List<ChannelFactory<IMessageForwarder>>(robotChannels.Values);
				robotChannels.Clear();
			}
			eventingService.Stop();
			foreach (var factory in factories)
			{
				CloseFactory(factory);
			}
			if (serviceHost != null)
			{
				try
				{
					serviceHost.Close(TimeSpan.FromSeconds(2));
				}
				catch (Exception e)
				{
					logger.Debug("Closing the router: {0}", e.Message);
					serviceHost.Abort();
				}
			}
		}

		public void Dispose()
		{
			Stop();
		}

		/// <summary>
		/// Sends a request on to the robot (to the service of the same path) and returns its reply for the client.
		/// </summary>
		private Message Forward(Message request)
		{
			MessageVersion clientVersion = request.Version;
			string action = request.Headers.Action;
			string service = request.Headers.To != null ? request.Headers.To.AbsolutePath.Trim('/') : string.Empty;
			if (service.Length == 0)
			{
				service = RemoteProtocol.MachineServiceName;
			}
			string targetHost;
			int targetPort;
			lock (syncRoot)
			{
				targetHost = robotHost;
				targetPort = robotPort;
			}
			if (targetHost == null)
			{
				return CreateFault(clientVersion, "The router is not connected to a robot.");
			}

			var outgoing = controller.GetOutgoingTransport();
			Uri target = outgoing.GetEndpointUri(targetHost, targetPort, service);
			ChannelFactory<IMessageForwarder> factory = GetRobotChannel(target, outgoing);
			Message reply;
			try
			{
				Message toRobot = request.IsEmpty
					? Message.CreateMessage(factory.Endpoint.Binding.MessageVersion, action)
					: Message.CreateMessage(factory.Endpoint.Binding.MessageVersion, action, request.GetReaderAtBodyContents());
				reply = factory.CreateChannel().Forward(toRobot);
			}
			catch (CommunicationException e)
			{
				DropRobotChannel(target, factory);
				logger.Warn("Forwarding {0} to {1} failed: {2}", action, target, e.Message);
				return CreateFault(clientVersion, string.Format(CultureInfo.InvariantCulture, "The robot at {0} cannot be reached: {1}", target, e.Message));
			}
			catch (TimeoutException e)
			{
				DropRobotChannel(target, factory);
				return CreateFault(clientVersion, string.Format(CultureInfo.InvariantCulture, "The robot at {0} did not answer: {1}", target, e.Message));
			}

			using (reply)
			{
				if (reply.IsFault)
				{
					MessageFault fault = MessageFault.CreateFault(reply, int.MaxValue);
					return Message.CreateMessage(clientVersion, fault, reply.Headers.Action);
				}
				if (reply.IsEmpty)
				{
					return Message.CreateMessage(clientVersion, reply.Headers.Action);
				}
				if (action == OpenClientSessionAction)
				{
					return Message.CreateMessage(clientVersion, reply.Headers.Action, PointSessionAtRouter(reply, targetHost));
				}
				var body = new XmlDocument();
				body.Load(reply.GetReaderAtBodyContents());
				return Message.CreateMessage(clientVersion, reply.Headers.Action, new XmlNodeReader(body.DocumentElement));
			}
		}

		/// <summary>
		/// The session the robot opened for a client names the robot's event channel; the client gets the router's
		/// instead, and the router opens the client's subscriptions at the robot's.
		/// </summary>
		private XmlReader PointSessionAtRouter(Message reply, string targetHost)
		{
			var body = new XmlDocument();
			body.Load(reply.GetReaderAtBodyContents());
			foreach (XmlElement session in body.SelectNodes("//*[@eventPort]"))
			{
				int robotEventPort;
				if (int.TryParse(session.GetAttribute("eventPort"), NumberStyles.Integer, CultureInfo.InvariantCulture, out robotEventPort))
				{
					string robotEventPath = session.HasAttribute("eventPath") ? session.GetAttribute("eventPath") : RemoteProtocol.EventServiceName;
					eventingService.SetUpstream(new TcpTransportFactory().GetEndpointUri(targetHost, robotEventPort, robotEventPath));
				}
				session.SetAttribute("eventPort", eventingService.Port.ToString(CultureInfo.InvariantCulture));
				session.SetAttribute("eventPath", RemoteProtocol.EventServiceName);
			}
			return new XmlNodeReader(body.DocumentElement);
		}

		private ChannelFactory<IMessageForwarder> GetRobotChannel(Uri target, ITransportFactory outgoing)
		{
			ChannelFactory<IMessageForwarder> factory;
			lock (syncRoot)
			{
				if (robotChannels.TryGetValue(target, out factory))
				{
					return factory;
				}
				factory = new ChannelFactory<IMessageForwarder>(outgoing.CreateBinding(), new EndpointAddress(target));
				// Opened before first use: a factory first used from several threads at once fails under Mono.
				factory.Open();
				robotChannels[target] = factory;
				return factory;
			}
		}

		private void DropRobotChannel(Uri target, ChannelFactory<IMessageForwarder> factory)
		{
			lock (syncRoot)
			{
				ChannelFactory<IMessageForwarder> current;
				if (robotChannels.TryGetValue(target, out current) && current == factory)
				{
					robotChannels.Remove(target);
				}
			}
			CloseFactory(factory);
		}

		private static void CloseFactory(ChannelFactory<IMessageForwarder> factory)
		{
			try
			{
				factory.Close(TimeSpan.FromSeconds(1));
			}
			catch (Exception)
			{
				factory.Abort();
			}
		}

		private static Message CreateFault(MessageVersion version, string reason)
		{
			var code = version.Envelope == EnvelopeVersion.Soap11 ? new FaultCode("Server") : FaultCode.CreateReceiverFaultCode("Router", "http://telbezo.ch/pal3/api/v1/");
			return Message.CreateMessage(version, MessageFault.CreateFault(code, reason), null);
		}

		/// <summary>
		/// One call to the own endpoint: the first connections to a freshly opened net.tcp listener can hang under
		/// Mono otherwise. Without a robot the router answers it with a fault at once.
		/// </summary>
		private void WarmUp(int port)
		{
			var incoming = controller.GetIncomingTransport();
			var factory = new ChannelFactory<IMessageForwarder>(incoming.CreateBinding(), new EndpointAddress(incoming.GetEndpointUri("127.0.0.1", port, RemoteProtocol.MachineServiceName)));
			try
			{
				factory.Open();
				using (factory.CreateChannel().Forward(Message.CreateMessage(factory.Endpoint.Binding.MessageVersion, "urn:router-warm-up")))
				{
				}
				factory.Close(TimeSpan.FromSeconds(1));
			}
			catch (Exception e)
			{
				logger.Debug("Warming up the router: {0}", e.Message);
				factory.Abort();
			}
		}

		/// <summary>
		/// Any request, with any action, and its reply.
		/// </summary>
		[ServiceContract(Namespace = "http://telbezo.ch/pal3/api/v1/")]
		internal interface IMessageForwarder
		{
			[OperationContract(Action = "*", ReplyAction = "*")]
			Message Forward(Message request);
		}

		[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, AddressFilterMode = AddressFilterMode.Any, ValidateMustUnderstand = false)]
		private sealed class Forwarder : IMessageForwarder
		{
			private readonly RouterService owner;

			internal Forwarder(RouterService owner)
			{
				this.owner = owner;
			}

			public Message Forward(Message request)
			{
				return owner.Forward(request);
			}
		}
	}
}
