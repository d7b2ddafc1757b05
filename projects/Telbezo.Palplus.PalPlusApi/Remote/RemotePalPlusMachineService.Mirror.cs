using System;
using System.IO;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Configuration mirroring (<see cref="ConfigurationMirroringMode.Full"/>): the client keeps the configuration
	/// of the robot in an offline machine (<see cref="PalPlusMachineServiceFactory.CreateOffline"/>), reads from it,
	/// and keeps it up to date from the change events of the robot. The configuration is read from the robot when
	/// connecting and kept in a file per host (<see cref="RecentConnectionsHelper"/>), from which <see cref="PreConnect(string)"/> loads it before connecting.
	/// </summary>
	public partial class RemotePalPlusMachineService
	{
		private readonly object mirrorLock = new object();
		private IMachineDataService mirrorData;
		private IMachineOfflineService mirrorOffline;

		/// <summary>
		/// Gets the data service of the mirrored configuration; null without a loaded mirror.
		/// </summary>
		private IMachineDataService Mirror
		{
			get
			{
				lock (mirrorLock)
				{
					return mirrorOffline != null && mirrorOffline.IsLoaded ? mirrorData : null;
				}
			}
		}

		/// <summary>
		/// Loads the mirror from offline data.
		/// </summary>
		/// <returns>False if the client does not mirror the configuration.</returns>
		private bool LoadMirror(IPalPlusDataProvider configuration)
		{
			if (settings.UseConfigurationMirroring != ConfigurationMirroringMode.Full)
			{
				return false;
			}
			lock (mirrorLock)
			{
				if (mirrorOffline == null)
				{
					IServiceFactory offline = PalPlusMachineServiceFactory.CreateOffline();
					mirrorData = offline.GetService<IMachineDataService>();
					mirrorOffline = offline.GetService<IMachineOfflineService>();
				}
				mirrorOffline.ReadConfiguration(configuration);
				return mirrorOffline.IsLoaded;
			}
		}

		/// <summary>
		/// Reads the configuration of the robot into the mirror (while connecting) and keeps it for the host.
		/// </summary>
		private void LoadMirrorFromRobot()
		{
			byte[] configuration = Open(p => p.GetConfiguration());
			using (var stream = new MemoryStream(configuration, false))
			{
				LoadMirror(new GZipOfflineDataProvider(stream));
			}
			try
			{
				string path = RecentConnectionsHelper.GetRecentConfigurationsFilePath(RecentConnectionsHelper.GetRecentConfigurationFileName(
					host, Open(p => p.GetSystemSettings()).DeviceName, Open(p => p.GetSystemInformation()).ProductVersion));
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, configuration);
			}
			catch (Exception e)
			{
				logger.Warn("The configuration of {0} could not be kept: {1}", host, e.Message);
			}
		}

		/// <summary>
		/// Applies a change of the robot to the mirror: changed values directly, anything else (created, deleted,
		/// renamed or moved objects) by reading the configuration again.
		/// </summary>
		private void UpdateMirror(IMachineObjectData machineObject, MachineObjectChangedType changedType)
		{
			var mirror = Mirror;
			if (mirror == null)
			{
				return;
			}
			try
			{
				if (machineObject != null && (changedType == MachineObjectChangedType.Modified || changedType == MachineObjectChangedType.Updated
					|| changedType == MachineObjectChangedType.StateChanged || changedType == MachineObjectChangedType.DataObjectParametersChanged))
				{
					var mirrored = mirror.GetMachineObject(machineObject.ObjectId, ParameterFragment.None);
					if (mirrored != null && mirrored.Name == machineObject.Name && Equals(mirrored.Parent, machineObject.Parent)
						&& mirrored.Children.SequenceEqual(machineObject.Children))
					{
						mirrorOffline.UpdateConfiguration(new[] { machineObject });
						return;
					}
				}
				if (IsConnected)
				{
					byte[] configuration = Remote(p => p.GetConfiguration());
					using (var stream = new MemoryStream(configuration, false))
					{
						LoadMirror(new GZipOfflineDataProvider(stream));
					}
				}
			}
			catch (Exception e)
			{
				logger.ErrorException("Updating the mirrored configuration failed.", e);
			}
		}

		private void CloseMirror()
		{
			lock (mirrorLock)
			{
				mirrorData = null;
				mirrorOffline = null;
			}
		}
	}
}
