using System;
using System.Diagnostics;
using System.Reflection;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Remote.Utils
{
	/// <summary>
	/// Writes the identity of a component to the log when it starts.
	/// </summary>
	public static class ServiceLogging
	{
		/// <summary>
		/// Logs the name, the versions and the location of a component, and the runtime it runs on.
		/// </summary>
		/// <param name="logger">The logger to write to.</param>
		/// <param name="componentName">The display name of the component.</param>
		/// <param name="assembly">The assembly of the component.</param>
		public static void LogComponentInformation(Logger logger, string componentName, Assembly assembly)
		{
			if (logger == null)
			{
				throw new ArgumentNullException("logger");
			}
			if (assembly == null)
			{
				throw new ArgumentNullException("assembly");
			}

			var fileVersion = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>();
			var informationalVersion = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
			var configuration = assembly.GetCustomAttribute<AssemblyConfigurationAttribute>();

			logger.Info("{0} {1} (file version {2}, product version {3}, configuration {4})",
				componentName,
				assembly.GetName().Version,
				fileVersion != null ? fileVersion.Version : "-",
				informationalVersion != null ? informationalVersion.InformationalVersion : "-",
				configuration != null && !string.IsNullOrEmpty(configuration.Configuration) ? configuration.Configuration : "-");
			logger.Info("{0} location: {1}", componentName, assembly.Location);
			logger.Info("Runtime {0} on {1}, process {2}", Environment.Version, Environment.OSVersion, Process.GetCurrentProcess().Id);
		}
	}
}
