using System;
using System.IO;
using System.Security;
using Microsoft.Win32;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The registry keys of the integration driver: the client ids it keeps for lock recovery
	/// (per user, created on demand), and the desktop apps the installers register (per machine,
	/// read only).
	/// </summary>
	public static class DriverRegistry
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(DriverRegistry).FullName);

		/// <summary>
		/// The key under HKEY_CURRENT_USER and HKEY_LOCAL_MACHINE below which the driver keeps its values.
		/// </summary>
		private const string DriverKeyPath = @"Software\Telbezo\Palplus\IntegrationDriver";

		private const string ClientIdsKeyName = "ClientIDs";

		/// <summary>
		/// Values: product version (name) to the folder of the apps installed for that version.
		/// </summary>
		private const string InstalledAppsKeyName = @"Apps\Installed";

		/// <summary>
		/// Values: app name to the path of its executable, for apps that fit every robot version.
		/// </summary>
		private const string VersionUnspecificAppsKeyName = @"Apps\VersionUnspecific";

		/// <summary>
		/// Gets the writable key that holds the client id of each driver instance (value name: the
		/// instance name), created if missing.
		/// </summary>
		/// <returns>The key; null if the registry cannot be written.</returns>
		public static RegistryKey GetClientIDsRegistryKey()
		{
			try
			{
				return Registry.CurrentUser.CreateSubKey(DriverKeyPath + @"\" + ClientIdsKeyName);
			}
			catch (Exception e) when (e is SecurityException || e is UnauthorizedAccessException || e is IOException)
			{
				logger.Warn("Cannot open the client id registry key: {0}", e.Message);
				return null;
			}
		}

		/// <summary>
		/// Gets the key in which the installers register the apps per robot product version
		/// (value name: version, value: folder).
		/// </summary>
		/// <returns>The key; null if no apps are registered.</returns>
		public static RegistryKey GetInstalledAppsRegistryKey()
		{
			return OpenMachineKey(InstalledAppsKeyName);
		}

		/// <summary>
		/// Gets the key in which apps that fit every robot version are registered (value name: app,
		/// value: path of the executable).
		/// </summary>
		/// <returns>The key; null if no such apps are registered.</returns>
		public static RegistryKey GetVersionUnspecificAppsRegistryKey()
		{
			return OpenMachineKey(VersionUnspecificAppsKeyName);
		}

		private static RegistryKey OpenMachineKey(string name)
		{
			try
			{
				return Registry.LocalMachine.OpenSubKey(DriverKeyPath + @"\" + name);
			}
			catch (Exception e) when (e is SecurityException || e is UnauthorizedAccessException || e is IOException)
			{
				logger.Warn("Cannot open the registry key {0}: {1}", name, e.Message);
				return null;
			}
		}
	}
}
