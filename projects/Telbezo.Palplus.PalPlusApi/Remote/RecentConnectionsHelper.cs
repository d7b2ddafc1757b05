using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The configurations that <see cref="RemotePalPlusMachineService"/> keeps of the robots it connected to, one gzip
	/// compressed configuration file per host, robot name and product version
	/// ("&lt;host&gt;+&lt;device name&gt;+&lt;product version&gt;.xml.gz", each part URI-escaped).
	/// </summary>
	public static class RecentConnectionsHelper
	{
		private const char Separator = '+';
		private const string Extension = ".xml.gz";

		/// <summary>
		/// Gets the folder of the kept configurations.
		/// </summary>
		public static string FileLocation
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					"Telbezo", "Palplus", "RemoteConfigurations");
			}
		}

		/// <summary>
		/// Gets the hosts of which a configuration is kept, the most recently connected first.
		/// </summary>
		public static IEnumerable<string> GetRecentlyConnectedHosts()
		{
			return GetFiles().Select(f => GetHost(f.Name)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
		}

		/// <summary>
		/// Opens the configuration kept of the host (the most recent one, if the host was several robots or versions).
		/// </summary>
		/// <exception cref="FileNotFoundException">No configuration of the host is kept.</exception>
		public static Stream GetRecentlyConnectedHostConfiguration(string host)
		{
			if (string.IsNullOrEmpty(host))
			{
				throw new ArgumentNullException("host");
			}
			var file = GetFiles().FirstOrDefault(f => string.Equals(GetHost(f.Name), host.Trim(), StringComparison.OrdinalIgnoreCase));
			if (file == null)
			{
				throw new FileNotFoundException(string.Format("No configuration of {0} is kept.", host));
			}
			return file.OpenRead();
		}

		/// <summary>
		/// Gets the name of the file in which the configuration of a robot is kept.
		/// </summary>
		/// <param name="ipAddress">The host the robot is connected by.</param>
		/// <param name="deviceName">The name of the robot.</param>
		/// <param name="productVersion">The product version of the robot.</param>
		public static string GetRecentConfigurationFileName(string ipAddress, string deviceName, string productVersion)
		{
			if (string.IsNullOrEmpty(ipAddress))
			{
				throw new ArgumentNullException("ipAddress");
			}
			return Uri.EscapeDataString(ipAddress.Trim()) + Separator + Uri.EscapeDataString(deviceName ?? string.Empty)
				+ Separator + Uri.EscapeDataString(productVersion ?? string.Empty) + Extension;
		}

		/// <summary>
		/// Gets the path of a file in <see cref="FileLocation"/>.
		/// </summary>
		public static string GetRecentConfigurationsFilePath(string fileName)
		{
			return Path.Combine(FileLocation, fileName);
		}

		private static IEnumerable<FileInfo> GetFiles()
		{
			var folder = new DirectoryInfo(FileLocation);
			if (!folder.Exists)
			{
				return Enumerable.Empty<FileInfo>();
			}
			return folder.GetFiles("*" + Separator + "*" + Extension).OrderByDescending(f => f.LastWriteTimeUtc);
		}

		private static string GetHost(string fileName)
		{
			return Uri.UnescapeDataString(fileName.Substring(0, fileName.IndexOf(Separator)));
		}
	}
}
