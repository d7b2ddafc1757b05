using System.Net;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation;
using System;
using System.IO;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Factory class for creating an <see cref="IPalPlusDriver"/> instance using the DirectApi.
	/// </summary>
	public static class DirectFactory
	{
		/// <summary>
		/// Creates a new driver instance using the DirectApi.
		/// </summary>
		public static IPalPlusDriver CreateDriver()
		{
			return CreateDriver("DirectApi Driver");
		}

		/// <summary>
		/// Creates a new driver instance using the DirectApi.
		/// </summary>
		/// <param name="loggingIdentifyer">The logging identifyer to use.</param>
		public static IPalPlusDriver CreateDriver(String loggingIdentifyer)
		{
			DriverFactory driverFactory = new DriverFactory(DriverApiType.DirectApi, loggingIdentifyer);
			IPalPlusDriver driver = driverFactory.Create();
			return driver;
		}

		/// <summary>
		/// Creates a new server driver instance for DirectApi access.
		/// </summary>
		public static IPalPlusDriver CreateServerDriver()
		{
			return CreateServerDriver("DirectApi Server Driver");
		}

		/// <summary>
		/// Creates a new server driver instance for DirectApi access.
		/// </summary>
		/// <param name="loggingIdentifyer">The logging identifyer to use.</param>
		public static IPalPlusDriver CreateServerDriver(String loggingIdentifyer)
		{
			// Server drivers get no apps launcher service.
			DriverFactory driverFactory = new DriverFactory(DriverApiType.DirectApi, loggingIdentifyer) { HasAppsLauncherService = false };
			IPalPlusDriver driver = driverFactory.Create();
			// Set after Create because Settings only exists on the built driver; server drivers
			// never show the Information Center.
			driver.Settings.ShowRobotInformationCenter = false;

			return driver;
		}

		/// <summary>
		/// Creates a new driver instance with bidirectional client mode.
		/// </summary>
		/// <param name="serverConfigurationPacket">The server configuration packet.</param>
		public static IPalPlusDriver CreateClientDriver(ExchangeDataPackage serverConfigurationPacket)
		{
			return CreateClientDriver(serverConfigurationPacket, "DirectApi Clinet Driver");
		}

		/// <summary>
		/// Creates a new driver instance with bidirectional client mode.
		/// </summary>
		/// <param name="serverConfigurationPacket">The server configuration packet.</param>
		/// <param name="loggingIdentifyer">The logging identifyer to use.</param>
		public static IPalPlusDriver CreateClientDriver(ExchangeDataPackage serverConfigurationPacket, String loggingIdentifyer)
		{
			// Client drivers are built as simulated DirectApi drivers in client mode, so no
			// physical controller is opened here.
			const DriverApiType driverApiType = DriverApiType.DirectApi | DriverApiType.Simulation | DriverApiType.ClientMode;

			DriverFactory driverFactory = new DriverFactory(driverApiType, loggingIdentifyer);
			// Client drivers always get an apps launcher service, unlike server drivers.
			driverFactory.HasAppsLauncherService = true;
			// The packet is handed to the factory as the configuration source; it is not validated
			// here.
			driverFactory.Configuration = serverConfigurationPacket;
			IPalPlusDriver driver = driverFactory.Create();

			// Runs after Create so that the driver's services, including IRemoteService, exist
			// when it is called.
			ConnectSimulation(driver);
			return driver;
		}

		/// <summary>
		/// Creates a simple simulated machine driver.
		/// </summary>
		/// <param name="configurationName">Name of the configuration.</param>
		/// <param name="activityExecutionSimulationDelayTime">The activity execution simulation delay time.</param>
		public static IPalPlusDriver CreateSimpleSimulationDriver(String configurationName, TimeSpan? activityExecutionSimulationDelayTime)
		{
			return CreateSimpleSimulationDriver(configurationName, activityExecutionSimulationDelayTime, true);
		}

		/// <summary>
		/// Creates a simple simulated machine driver.
		/// </summary>
		/// <param name="configurationStream">The configuration stram.</param>
		/// <param name="activityExecutionSimulationDelayTime">The activity execution simulation delay time.</param>
		public static IPalPlusDriver CreateSimpleSimulationDriver(Stream configurationStream, TimeSpan? activityExecutionSimulationDelayTime)
		{
			return CreateSimpleSimulationDriver(configurationStream, activityExecutionSimulationDelayTime, true);
		}

		/// <summary>
		/// Creates a simple simulated machine driver.
		/// </summary>
		/// <param name="configurationName">Name of the configuration.</param>
		/// <param name="activityExecutionSimulationDelayTime">The activity execution simulation delay time.</param>
		/// <param name="showRobotInformationCenter">false to prevent showing the Information Center - <c>true</c> to show it as usual - <c>null</c>
		/// to show it everytime the driver becomes ready.</param>
		public static IPalPlusDriver CreateSimpleSimulationDriver(String configurationName, TimeSpan? activityExecutionSimulationDelayTime, bool showRobotInformationCenter)
		{
			// Notification updates are turned on so the simulated machine raises change events
			// like a real one.
			DriverFactory driverFactory = new DriverFactory(DriverApiType.DirectApi | DriverApiType.Simulation, "DirectApi Simulation Driver") { ActivityExecutionSimulationDelayTime = activityExecutionSimulationDelayTime, Configuration = configurationName, EnableSimulatedNotificationUpdates = true };
			IPalPlusDriver driver = driverFactory.Create();
			// Overrides whatever default the factory gave the driver.
			driver.Settings.ShowRobotInformationCenter = showRobotInformationCenter;
			// Without this step the simulated controller is not connected for GUI interaction.
			ConnectSimulation(driver);
			return driver;
		}

		/// <summary>
		/// Creates a simple simulated machine driver.
		/// </summary>
		/// <param name="configurationStream">The configuration stram.</param>
		/// <param name="activityExecutionSimulationDelayTime">The activity execution simulation delay time.</param>
		/// <param name="showRobotInformationCenter">false to prevent showing the Information Center - <c>true</c> to show it as usual - <c>null</c>
		/// to show it everytime the driver becomes ready.</param>
		public static IPalPlusDriver CreateSimpleSimulationDriver(Stream configurationStream, TimeSpan? activityExecutionSimulationDelayTime, bool showRobotInformationCenter)
		{
			// Same setup as the name-based overload, but the configuration is read from the
			// stream.
			DriverFactory driverFactory = new DriverFactory(DriverApiType.DirectApi | DriverApiType.Simulation, "DirectApi Simulation Driver") { ActivityExecutionSimulationDelayTime = activityExecutionSimulationDelayTime, Configuration = configurationStream, EnableSimulatedNotificationUpdates = true };
			IPalPlusDriver driver = driverFactory.Create();
			driver.Settings.ShowRobotInformationCenter = showRobotInformationCenter;
			ConnectSimulation(driver);
			return driver;
		}

		/// <summary>
		/// Connects the simulated controller through IRemoteService using IPAddress.None as its
		/// address and an empty second argument.
		/// </summary>
		private static void ConnectSimulation(IPalPlusDriver driver)
		{
			// connect robot controller by ip (for GUI interaction)
			driver.Services.GetService<IRemoteService>().Connect(IPAddress.None.ToString(), String.Empty);
		}
	}
}
