using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Simulation;
using Telbezo.Palplus.PalPlusApi.Routing;

namespace PalMachine
{
	/// <summary>
	/// The robot stand-in as a component (the console program and tests host it): it loads a robot configuration
	/// into the product's simulated in-process services and serves them as the robot's machine web service on
	/// 127.0.0.1: HTTP on the port, the event channel (net.tcp) on port + 1, and the machine web service over
	/// net.tcp on port + 2.
	/// </summary>
	public sealed class PalMachineHost : IDisposable
	{
		private const string Host = "127.0.0.1";

		private readonly List<ServiceHost> serviceHosts = new List<ServiceHost>();
		private ClientConnections connections;

		/// <summary>
		/// Gets the in-process services of the robot (null before <see cref="Start"/>).
		/// </summary>
		public IServiceFactory Robot { get; private set; }

		/// <summary>
		/// Gets the HTTP port of the machine web service.
		/// </summary>
		public int Port { get; private set; }

		/// <summary>
		/// Gets the port of the event channel.
		/// </summary>
		public int EventPort
		{
			get { return Port + 1; }
		}

		/// <summary>
		/// Gets the port of the machine web service over net.tcp.
		/// </summary>
		public int TcpPort
		{
			get { return Port + 2; }
		}

		/// <summary>
		/// Gets the configuration file the robot was loaded from.
		/// </summary>
		public string ConfigurationFile { get; private set; }

		/// <summary>
		/// Gets the addresses the robot serves.
		/// </summary>
		public IList<Uri> Endpoints
		{
			get
			{
				return new[]
				{
					new HttpTransportFactory().GetEndpointUri(Host, Port, RemoteProtocol.MachineServiceName),
					new TcpTransportFactory().GetEndpointUri(Host, EventPort, RemoteProtocol.EventServiceName),
					new TcpTransportFactory().GetEndpointUri(Host, TcpPort, RemoteProtocol.MachineServiceName),
				};
			}
		}

		/// <summary>
		/// Loads the robot configuration and starts serving.
		/// </summary>
		/// <param name="port">The HTTP port (the next two ports are used too).</param>
		/// <param name="configurationFile">The robot configuration (offline configuration format).</param>
		public void Start(int port, string configurationFile)
		{
			if (Robot != null)
			{
				throw new InvalidOperationException("The robot stand-in is started already.");
			}
			if (!File.Exists(configurationFile))
			{
				throw new FileNotFoundException(string.Format("The robot configuration file {0} does not exist.", Path.GetFullPath(configurationFile)), configurationFile);
			}
			Port = port;
			ConfigurationFile = Path.GetFullPath(configurationFile);

			// Each activity takes the time (in seconds) that the environment variable PAL_MACHINE_ACTIVITY_TIME gives, as
			// on the robot, so that a run can be watched and aborted by hand; none if it is not set.
			var activityTime = Environment.GetEnvironmentVariable("PAL_MACHINE_ACTIVITY_TIME");
			var robot = string.IsNullOrEmpty(activityTime)
				? PalPlusMachineServiceFactory.CreateSimulatedOffline()
				: PalPlusMachineServiceFactory.CreateSimulatedRemoteOffline(TimeSpan.FromSeconds(double.Parse(activityTime, System.Globalization.CultureInfo.InvariantCulture)));
			using (var provider = new FilePalPlusDataProvider(ConfigurationFile))
			{
				robot.GetService<IMachineOfflineService>().ReadConfiguration(provider);
			}
			var simulation = robot.GetService<ISimulationService>();
			if (simulation != null)
			{
				simulation.EnableSimulatedNotificationUpdates = true;
			}

			connections = new ClientConnections();
			var machineService = new MachineWebservice(robot, connections, EventPort);
			var machineHost = new ServiceHost(machineService);
			machineHost.AddServiceEndpoint(typeof(PalPlusMachineWebserviceSoap), new HttpTransportFactory().CreateBinding(), Endpoints[0]);
			machineHost.AddServiceEndpoint(typeof(PalPlusMachineWebserviceSoap), new TcpTransportFactory().CreateBinding(), Endpoints[2]);
			Open(machineHost);

			var eventsHost = new ServiceHost(new MachineEventsService(connections));
			eventsHost.AddServiceEndpoint(typeof(PalPlusMachineEventsSoap), TcpTransportFactory.CreateDuplexBinding(), Endpoints[1]);
			Open(eventsHost);

			// The scheduler's webservice (PalPlusSchedulerWebservice) over the robot's local scheduler: HTTP
			// on the port of the machine web service, net.tcp on the port after TcpPort; its events go to the clients
			// through PublishEvent. The scheduler keeps its files (settings, scripts, methods, jobs, timing
			// information, execution logs) in the folder of the environment variable PAL_MACHINE_DATA, else in the one
			// set in SchedulerConfiguration.Instance.StorageDirectory, else in ObjectDataStore beside the program.
			var schedulerDirectory = Environment.GetEnvironmentVariable("PAL_MACHINE_DATA");
			if (!string.IsNullOrEmpty(schedulerDirectory))
			{
				Telbezo.Palplus.Scheduler.Implementation.SchedulerConfiguration.Instance.StorageDirectory = Path.GetFullPath(schedulerDirectory);
			}
			var scheduler = new Telbezo.Palplus.Scheduler.Local.LocalSchedulerServiceFactory(robot);
			var schedulerApplication = scheduler.GetService<Telbezo.Palplus.Base.IApplicationService>();
			schedulerApplication.Start();
			var schedulerHost = new ServiceHost(new SchedulerWebservice(scheduler, PublishEvent));
			var schedulerEndpoints = new[]
			{
				new HttpTransportFactory().GetEndpointUri(Host, Port, "PalPlusSchedulerWebservice"),
				new TcpTransportFactory().GetEndpointUri(Host, TcpPort, "PalPlusSchedulerWebservice"),
			};
			schedulerHost.AddServiceEndpoint(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap), new HttpTransportFactory().CreateBinding(), schedulerEndpoints[0]);
			schedulerHost.AddServiceEndpoint(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap), new TcpTransportFactory().CreateBinding(), schedulerEndpoints[1]);
			schedulerHost.Closed += (sender, e) => schedulerApplication.Stop();
			Open(schedulerHost);
			foreach (var endpoint in schedulerEndpoints)
			{
				var binding = endpoint.Scheme == Uri.UriSchemeHttp ? new HttpTransportFactory().CreateBinding() : new TcpTransportFactory().CreateBinding();
				var schedulerFactory = new ChannelFactory<Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap>(binding, new EndpointAddress(endpoint));
				schedulerFactory.CreateChannel().GetMaximumScriptSize();
				schedulerFactory.Abort();
			}

			WarmUp();
			Robot = robot;
		}

		/// <summary>
		/// Sends a named event (for example of the scheduler) to every connected client; the clients hand it to
		/// the consumers they registered for its name.
		/// </summary>
		/// <param name="name">The name of the event.</param>
		/// <param name="args">The arguments (a type the XmlSerializer can write), or null.</param>
		public void PublishEvent(string name, object args)
		{
			var machineEvent = new EventMessageType { Kind = EventMessageType.NamedKind, Name = name };
			if (args != null)
			{
				var document = new XmlDocument();
				using (var writer = document.CreateNavigator().AppendChild())
				{
					new XmlSerializer(args.GetType()).Serialize(writer, args);
				}
				machineEvent.ArgsType = args.GetType().AssemblyQualifiedName;
				machineEvent.Args = document.DocumentElement;
			}
			connections.Broadcast(machineEvent);
		}

		/// <summary>
		/// Stops serving.
		/// </summary>
		public void Stop()
		{
			foreach (var host in serviceHosts)
			{
				try
				{
					host.Close(TimeSpan.FromSeconds(2));
				}
				catch (Exception)
				{
					host.Abort();
				}
			}
			serviceHosts.Clear();
			if (connections != null)
			{
				connections.CloseAll();
			}
			Robot = null;
		}

		public void Dispose()
		{
			Stop();
		}

		private void Open(ServiceHost host)
		{
			host.Description.Behaviors.Add(new FaultErrorHandler());
			host.Open();
			serviceHosts.Add(host);
		}

		/// <summary>
		/// Makes one call to each endpoint: the first connections to a fresh net.tcp listener can hang under Mono.
		/// </summary>
		private void WarmUp()
		{
			foreach (var factory in new ITransportFactory[] { new HttpTransportFactory(), new TcpTransportFactory() })
			{
				int port = factory is HttpTransportFactory ? Port : TcpPort;
				var channelFactory = new ChannelFactory<PalPlusMachineWebserviceSoap>(factory.CreateBinding(), new EndpointAddress(factory.GetEndpointUri(Host, port, RemoteProtocol.MachineServiceName)));
				try
				{
					channelFactory.CreateChannel().GetEventSequence(Guid.Empty);
					channelFactory.Close();
				}
				catch (Exception)
				{
					channelFactory.Abort();
					throw;
				}
			}
			var eventsFactory = new DuplexChannelFactory<PalPlusMachineEventsSoap>(new InstanceContext(new NoEvents()), TcpTransportFactory.CreateDuplexBinding(), new EndpointAddress(Endpoints[1]));
			try
			{
				eventsFactory.CreateChannel().KeepAlive(Guid.Empty);
			}
			finally
			{
				eventsFactory.Abort();
			}
		}

		/// <summary>
		/// The callback of the warm-up call to the event channel.
		/// </summary>
		[CallbackBehavior(UseSynchronizationContext = false)]
		private sealed class NoEvents : PalPlusMachineEventsCallback
		{
			public void OnMachineEvent(EventMessageType machineEvent)
			{
			}
		}
	}
}
