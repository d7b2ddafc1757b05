using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Factory class for creating an <see cref="IPalPlusDriver"/> instance using the ScriptApi.
	/// </summary>
	public static class ScriptingFactory
	{
		/// <summary>
		/// Creates a new driver instance using the ScriptApi.
		/// </summary>
		public static IPalPlusDriver CreateDriver()
		{
			return CreateDriver("ScriptApi Driver", null);
		}

		/// <summary>
		/// Creates a new driver instance using the ScriptApi.
		/// </summary>
		/// <param name="loggingIdentifyer">The logging identifyer to use.</param>
		public static IPalPlusDriver CreateDriver(String loggingIdentifyer)
		{
			return CreateDriver(loggingIdentifyer, null);
		}

		/// <summary>
		/// Creates a new driver instance using the ScriptingApi.
		/// </summary>
		/// <param name="loggingIdentifyer">The logging identifyer to use.</param>
		/// <param name="scriptProvider">A collection of script providers to use to populate the script extensions.</param>
		public static IPalPlusDriver CreateDriver(String loggingIdentifyer, IEnumerable<IScriptExtensionProvider> scriptProvider)
		{
			// Script drivers always include the DirectApi as well.
			DriverApiType driverApiType = DriverApiType.DirectApi | DriverApiType.ScriptApi;

			DriverFactory driverFactory = new DriverFactory(driverApiType, loggingIdentifyer);
			if (scriptProvider != null)
			{
				// Copied into an array, so the providers are enumerated exactly once here; a lazy
				// source such as GetScriptProvidersFromAssembly creates its instances at this
				// point.
				driverFactory.ScriptExtensions = scriptProvider.ToArray();
			}
			IPalPlusDriver driver = driverFactory.Create();
			return driver;
		}

		/// <summary>
		/// Creates a new server driver instance for DirectApi access.
		/// </summary>
		public static IPalPlusDriver CreateServerDriver()
		{
			return CreateServerDriver("ScriptApi Server Driver", null);
		}

		/// <summary>
		/// Creates a new server driver instance for DirectApi access.
		/// </summary>
		/// <param name="loggingIdentifyer">The logging identifyer to use.</param>
		public static IPalPlusDriver CreateServerDriver(String loggingIdentifyer)
		{
			return CreateServerDriver(loggingIdentifyer, null);
		}

		/// <summary>
		/// Creates a new server driver instance for ScriptingApi access.
		/// </summary>
		/// <param name="loggingIdentifyer">The logging identifyer to use.</param>
		/// <param name="scriptProvider">A collection of script providers to use to populate the script extensions.</param>
		public static IPalPlusDriver CreateServerDriver(String loggingIdentifyer, IEnumerable<IScriptExtensionProvider> scriptProvider)
		{
			DriverApiType driverApiType = DriverApiType.DirectApi | DriverApiType.ScriptApi;

			DriverFactory driverFactory = new DriverFactory(driverApiType, loggingIdentifyer) { HasAppsLauncherService = false };
			if (scriptProvider != null)
			{
				driverFactory.ScriptExtensions = scriptProvider.ToArray();
			}
			IPalPlusDriver driver = driverFactory.Create();
			// Server drivers never show the Information Center.
			driver.Settings.ShowRobotInformationCenter = false;

			return driver;
		}

		/// <summary>
		/// Searches the script extension in assemblies.
		/// </summary>
		/// <param name="startingDirectory">The starting directory.</param>
		public static IEnumerable<IScriptExtensionProvider> SearchScriptExtensionInAssemblies(String startingDirectory)
		{
			List<IScriptExtensionProvider> scriptExtensions = new List<IScriptExtensionProvider>();
			// Loads the libraries under the directory first, so the next call can find providers
			// in them.
			ExtensionLibraryLoader.LoadLibraries(startingDirectory);
			// Fills the list in place; if nothing is found the list is empty rather than null.
			ExtensionLibraryLoader.LoadExtensionLibraries<IScriptExtensionProvider>(scriptExtensions);
			return scriptExtensions;
		}

		/// <summary>
		/// Creates a new driver instance with bidirectional client mode.
		/// </summary>
		/// <param name="serverConfigurationPacket">The server configuration packet.</param>
		public static IPalPlusDriver CreateClientDriver(ExchangeDataPackage serverConfigurationPacket)
		{
			return CreateClientDriver(serverConfigurationPacket, "ScriptApi Clinet Driver");
		}

		/// <summary>
		/// Creates a new driver instance with bidirectional client mode.
		/// </summary>
		/// <param name="serverConfigurationPacket">The server configuration packet.</param>
		/// <param name="loggingIdentifyer">The logging identifyer to use.</param>
		public static IPalPlusDriver CreateClientDriver(ExchangeDataPackage serverConfigurationPacket, String loggingIdentifyer)
		{
			const DriverApiType driverApiType = DriverApiType.DirectApi | DriverApiType.ScriptApi | DriverApiType.Simulation | DriverApiType.ClientMode;
			DriverFactory driverFactory = new DriverFactory(driverApiType, loggingIdentifyer);
			driverFactory.HasAppsLauncherService = true;
			// Set before the checks below, but the checks still throw before Create runs.
			driverFactory.Configuration = serverConfigurationPacket;
			UserControlDataPacket clientConfigurationPacket = serverConfigurationPacket as UserControlDataPacket;
			// A null packet also fails this test and gets an ArgumentException.
			if (!(serverConfigurationPacket is UserControlDataPacket))
			{
				throw new ArgumentException("clientConfigurationPacket must be a UserControlDataPacket");
			}

			// The packet's Configuration must be a ClientConfiguration as well.
			if (!(clientConfigurationPacket.Configuration is ClientConfiguration))
			{
				throw new ArgumentException("clientConfigurationPacket must be a ClientConfiguration");
			}

			IPalPlusDriver driver = driverFactory.Create();
			// This version connects in the Slave client role, unlike the DirectApi factory's empty
			// string.
			ConnectSimulation(driver);
			return driver;
		}

		/// <summary>
		/// Creates a simple simulated machine driver.
		/// </summary>
		/// <param name="configurationName">Name of the configuration.</param>
		public static IPalPlusDriver CreateSimpleSimulationDriver(String configurationName)
		{
			return CreateSimpleSimulationDriver(configurationName, true);
		}

		/// <summary>
		/// Creates a simple simulated machine driver.
		/// </summary>
		/// <param name="configurationStream">The configuration stram.</param>
		public static IPalPlusDriver CreateSimpleSimulationDriver(Stream configurationStream)
		{
			return CreateSimpleSimulationDriver(configurationStream, true);
		}

		/// <summary>
		/// Creates a simple simulated machine driver.
		/// </summary>
		/// <param name="configurationName">Name of the configuration.</param>
		/// <param name="showRobotInformationCenter">false to prevent showing the Information Center - <c>true</c> to show it as usual - <c>null</c>
		/// to show it everytime the driver becomes ready.</param>
		public static IPalPlusDriver CreateSimpleSimulationDriver(String configurationName, bool showRobotInformationCenter)
		{
			// Has no activity-delay setting, unlike the DirectApi simulation factory.
			DriverFactory driverFactory = new DriverFactory(DriverApiType.DirectApi | DriverApiType.ScriptApi | DriverApiType.Simulation, "ScriptApi Simulation Driver") { Configuration = configurationName, EnableSimulatedNotificationUpdates = true };
			IPalPlusDriver driver = driverFactory.Create();
			driver.Settings.ShowRobotInformationCenter = showRobotInformationCenter;
			ConnectSimulation(driver);
			return driver;
		}

		/// <summary>
		/// Creates a simple simulated machine driver.
		/// </summary>
		/// <param name="configurationStream">The configuration stram.</param>
		/// <param name="showRobotInformationCenter">false to prevent showing the Information Center - <c>true</c> to show it as usual - <c>null</c>
		/// to show it everytime the driver becomes ready.</param>
		public static IPalPlusDriver CreateSimpleSimulationDriver(Stream configurationStream, bool showRobotInformationCenter)
		{
			// Uses the logging identifier "Simulation Driver", not "ScriptApi Simulation Driver"
			// as the name-based overload does.
			DriverFactory driverFactory = new DriverFactory(DriverApiType.DirectApi | DriverApiType.ScriptApi | DriverApiType.Simulation, "Simulation Driver") { Configuration = configurationStream, EnableSimulatedNotificationUpdates = true };
			IPalPlusDriver driver = driverFactory.Create();
			driver.Settings.ShowRobotInformationCenter = showRobotInformationCenter;
			ConnectSimulation(driver);
			return driver;
		}

		/// <summary>
		/// Connects the simulated controller through IRemoteService as the Slave client role, using
		/// IPAddress.None as its address.
		/// </summary>
		private static void ConnectSimulation(IPalPlusDriver driver)
		{
			// connect robot controller by ip (for GUI interaction)
			driver.Services.GetService<IRemoteService>().Connect(IPAddress.None.ToString(), ClientRole.Slave);
		}
	}
}
