/*
 * Implements the maintenance operations of the in-memory offline machine. A single lock, syncRoot,
 * guards the service's own state: the system settings, the clock offset, the in-memory backup
 * archives, the simulated bus devices and the configuration chosen for the next restart. Changes
 * to the machine itself go through OfflineMachine calls. Each time the machine is loaded, the bus
 * is rebuilt with one device per configured device object, so every device is present until
 * replace, purge or composite operations reassign bus devices. Device objects without a bus device
 * count as missing, and ModuleOf groups devices into composites and robot arms to decide which
 * composite is incomplete.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The maintenance of the in-memory machine: settings and clock, backups of the configuration (kept in memory,
	/// copied to and read from the external storage device), preset configurations, the devices of the simulated bus
	/// and the composites they belong to, consumables of the tools, and the identity of the machine. Firmware
	/// download needs the controller of a real robot and is refused.
	/// </summary>
	internal sealed class OfflineMachineMaintenanceService : IMachineMaintenanceService
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(OfflineMachineMaintenanceService).FullName);

		/// <summary>
		/// The size of the chunks <see cref="GetBackup"/> delivers a backup in.
		/// </summary>
		internal const int BackupChunkSize = 64 * 1024;

		/// <summary>
		/// The name of the preset configuration that is the configuration the machine was installed with.
		/// </summary>
		internal const string InstallationConfiguration = "Installation";

		/// <summary>
		/// A product number has 1 to 40 characters: a letter or digit, then letters, digits, '.',
		/// '-', '/', '_' or spaces.
		/// </summary>
		private static readonly Regex productNumberFormat = new Regex(@"^[A-Za-z0-9][A-Za-z0-9.\-/_ ]{0,39}$");
		/// <summary>
		/// A serial number has 1 to 20 letters, digits or hyphens, the first a letter or digit.
		/// </summary>
		private static readonly Regex serialNumberFormat = new Regex(@"^[A-Za-z0-9][A-Za-z0-9\-]{0,19}$");
		/// <summary>
		/// Characters RenameMachineObject refuses in a new name.
		/// </summary>
		private static readonly char[] invalidNameCharacters = { '/', '\\', '#', '?', '<', '>', '"', '&' };

		/// <summary>
		/// A backup and its content.
		/// </summary>
		private sealed class Archive
		{
			/// <summary>
			/// Name is unique among the in-memory archives because CreateArchive adds a suffix, and
			/// CopyBackup uses it as the file name.
			/// </summary>
			internal BackupArchiveData Data;
			/// <summary>
			/// The bytes of machine.Backup() for in-memory archives, or the whole .bak file for
			/// archives read from the storage device.
			/// </summary>
			internal byte[] Content;
		}

		/// <summary>
		/// A device of the simulated bus and the machine object it is assigned to.
		/// </summary>
		private sealed class BusDevice
		{
			/// <summary>
			/// Recomputed from the assigned object and its module when the object is renamed, moved
			/// or replaced.
			/// </summary>
			internal DeviceIdentification Identification;
			/// <summary>
			/// Null when the device is on the bus but assigned to no object; a device object that
			/// no bus device points to counts as missing.
			/// </summary>
			internal Guid? ObjectId;
			internal Version FirmwareVersion;
			internal Version HardwareRevision;
		}

		private readonly OfflineMachine machine;
		private readonly OfflineMachineControlService controlService;
		private readonly OfflineMachineStatusService statusService;
		/// <summary>
		/// Guards every mutable field below; the machine's content is changed through
		/// OfflineMachine calls, mostly outside this lock.
		/// </summary>
		private readonly object syncRoot = new object();
		private readonly List<Archive> archives = new List<Archive>();
		private readonly List<BusDevice> busDevices = new List<BusDevice>();
		private SystemSettings settings;
		/// <summary>
		/// The difference between the machine's clock and the real UTC time; the clock itself is
		/// never stored, only this offset.
		/// </summary>
		private TimeSpan clockOffset = TimeSpan.Zero;
		/// <summary>
		/// The name chosen by ResetConfiguration, taken and cleared by RestartSystem; null when no
		/// change is pending.
		/// </summary>
		private string pendingConfiguration;

		/// <summary>
		/// Initializes the maintenance of a machine.
		/// </summary>
		internal OfflineMachineMaintenanceService(OfflineMachine machine, OfflineMachineControlService controlService, OfflineMachineStatusService statusService)
		{
			if (machine == null)
			{
				throw new ArgumentNullException("machine");
			}
			if (controlService == null)
			{
				throw new ArgumentNullException("controlService");
			}
			this.machine = machine;
			this.controlService = controlService;
			this.statusService = statusService;
			settings = CreateDefaultSettings();
			// The handler is subscribed before IsLoaded is checked and is called directly when a
			// configuration is already loaded, so the bus and the installation backup are built
			// either way.
			machine.Loaded += HandleMachineLoaded;
			if (machine.IsLoaded)
			{
				HandleMachineLoaded(machine, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The directory of the external storage device (USB disk) of the machine: the directory named by the
		/// environment variable PAL_USB_DISK, otherwise \USBDisk on the root of the file system. The device is present
		/// if the directory exists.
		/// </summary>
		internal static string ExternalStoragePath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("PAL_USB_DISK");
				return string.IsNullOrEmpty(path) ? Path.Combine(AppEnvironment.RootPath, "USBDisk") : path;
			}
		}

		/// <summary>
		/// A configuration was read or restored: the bus shows the devices of the configured objects, and the first
		/// configuration is kept as the installation backup.
		/// </summary>
		private void HandleMachineLoaded(object sender, EventArgs e)
		{
			lock (syncRoot)
			{
				// The bus is rebuilt from scratch on every load, so earlier reassignments and
				// unassigned devices are dropped and every configured device has a bus device
				// again.
				busDevices.Clear();
				foreach (var device in machine.Objects.Where(IsDevice))
				{
					busDevices.Add(new BusDevice
					{
						Identification = IdentificationOf(device),
						ObjectId = device.ObjectId,
						FirmwareVersion = FirmwareVersionOf(),
						HardwareRevision = new Version(1, 0),
					});
				}
				// Only the first load creates the installation archive; later loads and restores
				// keep it, and nothing here removes it.
				if (!archives.Any(a => a.Data.BackupType == BackupArchiveData.BackupTypes.Installation))
				{
					archives.Add(CreateArchive(BackupArchiveData.BackupTypes.Installation, "Configuration at installation"));
				}
				// The device name in the settings follows the name of the loaded machine.
				settings.DeviceName = machine.Name;
			}
		}

		#region Settings and clock

		public SystemSettings GetSystemSettings()
		{
			lock (syncRoot)
			{
				// A copy is returned so callers cannot change the stored settings, and DeviceName
				// is taken from the machine at call time so it reports the current name.
				var copy = Copy(settings);
				copy.DeviceName = machine.Name;
				return copy;
			}
		}

		public void SetSystemSettings(SystemSettings systemSettings)
		{
			if (systemSettings == null)
			{
				throw new ArgumentNullException("systemSettings");
			}
			// The work is done on a copy, validated before the lock is taken. GetCultureInfo and
			// FindSystemTimeZoneById throw for unknown names, which is reported as
			// PalInvalidOperationException. A null culture or time zone means the current one is
			// kept.
			var copy = Copy(systemSettings);
			try
			{
				CultureInfo.GetCultureInfo(copy.Culture ?? settings.Culture);
				CultureInfo.GetCultureInfo(copy.UICulture ?? settings.UICulture);
				if (copy.TimeZone != null)
				{
					TimeZoneInfo.FindSystemTimeZoneById(copy.TimeZone);
				}
			}
			catch (Exception ex)
			{
				throw new PalInvalidOperationException("The settings name an unknown culture or time zone.", ex);
			}
			if (copy.Network == null)
			{
				// Without network settings, the current network object is kept.
				copy.Network = settings.Network;
			}
			// With DHCP off, both an IP address and a subnet mask are required.
			if (!copy.Network.UseDHCP && (copy.Network.IPAddress == null || copy.Network.SubnetMask == null))
			{
				throw new PalInvalidOperationException("A network without DHCP needs an IP address and a subnet mask.");
			}
			lock (syncRoot)
			{
				copy.Culture = copy.Culture ?? settings.Culture;
				copy.UICulture = copy.UICulture ?? settings.UICulture;
				copy.TimeZone = copy.TimeZone ?? settings.TimeZone;
				// Clients cannot change the MAC address: it is always taken from the current
				// settings.
				copy.Network.MacAddress = settings.Network.MacAddress;
				settings = copy;
				// An empty device name leaves the machine's name as it is.
				if (!string.IsNullOrEmpty(copy.DeviceName))
				{
					machine.Name = copy.DeviceName;
				}
			}
			logger.Info("System settings changed: name {0}, culture {1}/{2}, time zone {3}.", copy.DeviceName, copy.Culture, copy.UICulture, copy.TimeZone);
			// Clients are notified after the lock is released.
			NotifyStateChanged();
		}

		public DateTime GetDateTime()
		{
			lock (syncRoot)
			{
				// The clock is the real UTC time plus the offset, shown in the configured zone.
				// Example: an offset of +30 minutes, a real time of 10:00 UTC and a zone at UTC+2
				// give 12:30.
				return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow + clockOffset, TimeZone);
			}
		}

		public void SetDateTime(DateTime dateTime)
		{
			lock (syncRoot)
			{
				// A UTC value is used as it is, and a Local or Unspecified value is taken as wall
				// time in the configured zone. The kind is set to Unspecified because
				// ConvertTimeToUtc rejects a Local value paired with a zone other than the local
				// one.
				var utc = dateTime.Kind == DateTimeKind.Utc
					? dateTime
					: TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified), TimeZone);
				// Example: setting 12:00 UTC when the real time is 11:30 UTC stores +30 minutes,
				// which GetDateTime adds from then on.
				clockOffset = utc - DateTime.UtcNow;
			}
			logger.Info("Clock of the machine set to {0}.", dateTime);
			NotifyStateChanged();
		}

		/// <summary>
		/// Tells the clients that the state of the machine changed (they read its clock and settings anew).
		/// </summary>
		private void NotifyStateChanged()
		{
			statusService.Notify(Notification.MachineStateChanged);
		}

		public IEnumerable<string[]> GetSupportedTimeZones()
		{
			// Each entry pairs a zone id, which SetSystemSettings accepts, with its display name.
			return TimeZoneInfo.GetSystemTimeZones().Select(z => new[] { z.Id, z.DisplayName }).ToList();
		}

		public IEnumerable<string> GetSupportedCultures()
		{
			// Only specific cultures are listed, without the empty invariant name, sorted by name.
			return CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(c => c.Name).Where(n => n.Length > 0).OrderBy(n => n).ToList();
		}

		/// <summary>
		/// Gets the languages the texts of the machine exist in: English, and the languages of the satellite
		/// assemblies of the resources.
		/// </summary>
		public IEnumerable<string> GetSupportedUICultures()
		{
			// "en" is listed whether or not a satellite exists. A subdirectory beside the
			// resources assembly adds its name when it holds the satellite assembly and is a valid
			// culture name, with no duplicates.
			var result = new List<string> { "en" };
			var resourcesAssembly = typeof(Telbezo.Palplus.Resources.Messages).Assembly;
			var directory = Path.GetDirectoryName(resourcesAssembly.Location);
			var satelliteName = resourcesAssembly.GetName().Name + ".resources.dll";
			if (directory != null && Directory.Exists(directory))
			{
				foreach (var cultureDirectory in Directory.GetDirectories(directory))
				{
					var name = Path.GetFileName(cultureDirectory);
					if (File.Exists(Path.Combine(cultureDirectory, satelliteName)) && IsCultureName(name) && !result.Contains(name))
					{
						result.Add(name);
					}
				}
			}
			return result;
		}

		private static bool IsCultureName(string name)
		{
			try
			{
				// An unknown name makes GetCultureInfo throw CultureNotFoundException, an
				// ArgumentException, which gives false; a name that resolves to the invariant
				// culture has an empty Name and also gives false.
				return !string.IsNullOrEmpty(name) && CultureInfo.GetCultureInfo(name).Name.Length > 0;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		private TimeZoneInfo TimeZone
		{
			get
			{
				try
				{
					// A null or unknown zone id falls back to the local zone, so clock conversions
					// do not fail on the stored id.
					return settings.TimeZone != null ? TimeZoneInfo.FindSystemTimeZoneById(settings.TimeZone) : TimeZoneInfo.Local;
				}
				catch (Exception)
				{
					return TimeZoneInfo.Local;
				}
			}
		}

		private static SystemSettings CreateDefaultSettings()
		{
			// The defaults are a static loopback network, replaced below by the first running
			// non-loopback adapter that has an IPv4 address.
			var result = new SystemSettings
			{
				Culture = "en-US",
				UICulture = "en",
				TimeZone = TimeZoneInfo.Local.Id,
				AutoDst = true,
			};
			result.Network.UseDHCP = false;
			result.Network.UseDynamicNameservers = false;
			result.Network.IPAddress = IPAddress.Loopback;
			result.Network.SubnetMask = IPAddress.Parse("255.0.0.0");
			result.Network.DefaultGateway = IPAddress.Loopback;
			try
			{
				var adapter = NetworkInterface.GetAllNetworkInterfaces()
					.FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
						&& n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
				if (adapter != null)
				{
					var address = adapter.GetIPProperties().UnicastAddresses.First(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
					result.Network.IPAddress = address.Address;
					// IPv4Mask can be null, and the default mask is then kept; the loopback
					// gateway likewise stays when the adapter has no IPv4 gateway.
					result.Network.SubnetMask = address.IPv4Mask ?? result.Network.SubnetMask;
					var gateway = adapter.GetIPProperties().GatewayAddresses.FirstOrDefault(g => g.Address.AddressFamily == AddressFamily.InterNetwork);
					result.Network.DefaultGateway = gateway != null ? gateway.Address : result.Network.DefaultGateway;
					// The MAC address is written as hexadecimal bytes joined by '-'; for example
					// bytes 0x0A and 0xFF give "0A-FF".
					result.Network.MacAddress = string.Join("-", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
				}
			}
			catch (Exception ex)
			{
				// A failure reading the adapters only loses the adapter data; the loopback
				// defaults remain.
				logger.Debug("The network adapters cannot be read: {0}", ex.Message);
			}
			return result;
		}

		private static SystemSettings Copy(SystemSettings source)
		{
			// Network is set to null explicitly, so a source without network settings gives a copy
			// without any, which SetSystemSettings then fills with the current network. Otherwise
			// the network is copied field by field, so the stored and the caller's objects share
			// no NetworkSettings instance.
			var copy = new SystemSettings
			{
				DeviceName = source.DeviceName,
				Culture = source.Culture,
				UICulture = source.UICulture,
				TimeZone = source.TimeZone,
				AutoDst = source.AutoDst,
				Network = null,
			};
			if (source.Network != null)
			{
				copy.Network = new NetworkSettings
				{
					UseDHCP = source.Network.UseDHCP,
					IPAddress = source.Network.IPAddress,
					SubnetMask = source.Network.SubnetMask,
					DefaultGateway = source.Network.DefaultGateway,
					UseDynamicNameservers = source.Network.UseDynamicNameservers,
					NameServer1 = source.Network.NameServer1,
					NameServer2 = source.Network.NameServer2,
					MacAddress = source.Network.MacAddress,
				};
			}
			return copy;
		}

		#endregion

		#region Backups

		public IEnumerable<BackupArchiveData> GetBackupArchives()
		{
			List<BackupArchiveData> result;
			lock (syncRoot)
			{
				// The in-memory list is taken under the lock; the storage device is read outside
				// it, since that reads every backup file.
				result = archives.Select(a => a.Data).ToList();
			}
			result.AddRange(ReadExternalArchives().Select(a => a.Data));
			// In-memory and external archives are mixed and sorted newest first.
			return result.OrderByDescending(a => a.Created).ToList();
		}

		public void CreateUserBackup(Guid clientId, string comment)
		{
			// Requires the backup/restore mode and maintenance access; the archive is created
			// under the lock, so its name is unique among the stored archives.
			CheckBackupRestoreMode(clientId);
			lock (syncRoot)
			{
				var archive = CreateArchive(BackupArchiveData.BackupTypes.User, comment);
				archives.Add(archive);
				logger.Info("User backup {0} created ({1} bytes).", archive.Data.Name, archive.Content.Length);
			}
		}

		public void CopyBackup(Guid clientId, BackupArchiveData backup)
		{
			// Copying works in any mode and without an access check; the archive is looked up in
			// memory first, then on the storage device.
			var archive = FindArchive(backup);
			var directory = Path.Combine(RequireExternalStorage(), "Backups");
			Directory.CreateDirectory(directory);
			// The content goes to <Name>.bak and the data to <Name>.xml beside it, replacing files
			// of the same name; ReadExternalArchives reads the pair back.
			File.WriteAllBytes(Path.Combine(directory, archive.Data.Name + ".bak"), archive.Content);
			// The copy is recorded as External; ReadExternalArchives sets that type anyway.
			var data = new BackupArchiveData
			{
				Name = archive.Data.Name,
				Comment = archive.Data.Comment,
				Created = archive.Data.Created,
				Version = archive.Data.Version,
				BackupType = BackupArchiveData.BackupTypes.External,
			};
			using (var writer = XmlWriter.Create(Path.Combine(directory, archive.Data.Name + ".xml"), new XmlWriterSettings { Indent = true }))
			{
				new XmlSerializer(typeof(BackupArchiveData)).Serialize(writer, data);
			}
			logger.Info("Backup {0} copied to {1}.", archive.Data.Name, directory);
		}

		public void RestoreBackup(Guid clientId, BackupArchiveData backup)
		{
			CheckBackupRestoreMode(clientId);
			var archive = FindArchive(backup);
			Version version;
			var current = machine.SystemInformation.SoftwareVersion;
			// Only the major version is compared, and only when the backup's version parses and
			// the current version is known. Example: a backup of 2.3.1 is refused on 3.0 but
			// restored on 2.5.
			if (Version.TryParse(archive.Data.Version, out version) && current != null && version.Major != current.Major)
			{
				throw new PalInvalidOperationException(string.Format("The backup {0} of version {1} cannot be restored on version {2}.", archive.Data.Name, version, current));
			}
			machine.Restore(archive.Content);
			logger.Info("Backup {0} restored.", archive.Data.Name);
		}

		public int GetNumberOfChunksForBackup(Guid clientId, BackupArchiveData backup)
		{
			var archive = FindArchive(backup);
			// The count rounds up: 150000 bytes give (150000 + 65535) / 65536 = 3 chunks, and
			// empty content gives 0.
			return (archive.Content.Length + BackupChunkSize - 1) / BackupChunkSize;
		}

		public byte[] GetBackup(Guid clientId, BackupArchiveData backup, int chunkIndex)
		{
			var archive = FindArchive(backup);
			// The offset is a long so a large index cannot overflow int; for example 40000 * 65536
			// exceeds int.MaxValue.
			var offset = (long)chunkIndex * BackupChunkSize;
			if (chunkIndex < 0 || offset >= archive.Content.Length)
			{
				throw new PalInvalidOperationException(string.Format("The backup {0} has no chunk {1}.", archive.Data.Name, chunkIndex));
			}
			// Every chunk is BackupChunkSize bytes except the last; for 150000 bytes, chunk 2
			// starts at 131072 and holds 18928 bytes.
			var chunk = new byte[Math.Min(BackupChunkSize, archive.Content.Length - offset)];
			Array.Copy(archive.Content, offset, chunk, 0, chunk.Length);
			return chunk;
		}

		/// <summary>
		/// Writes the configuration, the state, the pending system messages and the backups list into a new folder of
		/// the external storage device.
		/// </summary>
		public void CreateDiagnosticsBackup(Guid clientId)
		{
			// The folder name comes from the machine's clock to the second, so two calls in the
			// same second write into the same folder.
			var directory = Path.Combine(RequireExternalStorage(), "Diagnostics", "Diagnostics_" + GetDateTime().ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture));
			Directory.CreateDirectory(directory);
			machine.Save().Save(Path.Combine(directory, "Configuration.xml"));
			var report = new StringBuilder();
			report.AppendLine(machine.SystemInformation.ToString());
			var state = controlService.GetStateDescription();
			report.AppendFormat(CultureInfo.InvariantCulture, "Idle: {0}, activity execution: {1}, reservation: {2}, collision avoidance: {3}", state.IsMachineIdle,
				state.IsActivityExecution, state.ReservationMode, controlService.IsCollisionAvoidanceEnabled).AppendLine();
			report.AppendLine("System messages:");
			foreach (var message in controlService.GetSystemMessages())
			{
				report.AppendFormat(CultureInfo.InvariantCulture, "  {0:s} {1} {2} {3}", message.Created, message.MessageSeverity, message.LocalizationKey, string.Join(", ", message.Arguments)).AppendLine();
			}
			report.AppendLine("Backups:");
			// The list also includes the backups on the storage device.
			foreach (var archive in GetBackupArchives())
			{
				report.AppendLine("  " + archive);
			}
			File.WriteAllText(Path.Combine(directory, "Status.txt"), report.ToString());
			logger.Info("Diagnostics written to {0}.", directory);
		}

		public bool GetStorageDeviceState()
		{
			// The device counts as present when the directory exists; nothing else is checked.
			return Directory.Exists(ExternalStoragePath);
		}

		private void CheckBackupRestoreMode(Guid clientId)
		{
			// The mode is checked before access, so a wrong mode is reported even to a client
			// without access.
			if (controlService.Mode != OfflineMachineControlService.OperationMode.BackupRestore)
			{
				throw new PalInvalidOperationException("Backups are created and restored in the backup/restore mode only.");
			}
			controlService.CheckAccess(clientId, RobotResources.Maintenance);
		}

		private Archive CreateArchive(BackupArchiveData.BackupTypes type, string comment)
		{
			// Callers hold syncRoot because the name check reads archives; GetDateTime takes the
			// same lock again, which works because Monitor locks are re-entrant on one thread.
			var created = GetDateTime();
			var name = "Backup_" + created.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
			var unique = name;
			// Names are precise to the second, so a second archive in the same second gets the
			// suffix _2, a third _3, and so on.
			for (var i = 2; archives.Any(a => a.Data.Name == unique); i++)
			{
				unique = name + "_" + i;
			}
			return new Archive
			{
				Data = new BackupArchiveData
				{
					Name = unique,
					Comment = comment ?? string.Empty,
					Created = created,
					Version = machine.SystemInformation.SoftwareVersion.ToString(),
					BackupType = type,
				},
				Content = machine.Backup(),
			};
		}

		private Archive FindArchive(BackupArchiveData backup)
		{
			if (backup == null)
			{
				throw new ArgumentNullException("backup");
			}
			Archive archive;
			lock (syncRoot)
			{
				// In-memory archives are created only as Installation or User, so a request of
				// type External never matches here and is looked up on the storage device; for
				// other types, the name alone decides.
				archive = archives.FirstOrDefault(a => a.Data.Name == backup.Name && (backup.BackupType != BackupArchiveData.BackupTypes.External || a.Data.BackupType == backup.BackupType));
			}
			// The fallback to the storage device matches by name only.
			archive = archive ?? ReadExternalArchives().FirstOrDefault(a => a.Data.Name == backup.Name);
			if (archive == null)
			{
				throw new PalResourceNotAvailableException(string.Format("The backup {0} does not exist.", backup.Name));
			}
			return archive;
		}

		/// <summary>
		/// Reads the backups on the external storage device (copied there by <see cref="CopyBackup"/>).
		/// </summary>
		private static List<Archive> ReadExternalArchives()
		{
			var result = new List<Archive>();
			// Each .bak file is one backup; a missing folder means there are none.
			var directory = Path.Combine(ExternalStoragePath, "Backups");
			if (!Directory.Exists(directory))
			{
				return result;
			}
			foreach (var file in Directory.GetFiles(directory, "*.bak"))
			{
				try
				{
					var name = Path.GetFileNameWithoutExtension(file);
					var dataFile = Path.ChangeExtension(file, ".xml");
					BackupArchiveData data = null;
					if (File.Exists(dataFile))
					{
						using (var reader = XmlReader.Create(dataFile))
						{
							data = (BackupArchiveData)new XmlSerializer(typeof(BackupArchiveData)).Deserialize(reader);
						}
					}
					// Without readable data beside it, a backup is named after its file and has an
					// empty comment, no version and the file's last write time.
					data = data ?? new BackupArchiveData { Name = name, Comment = string.Empty, Created = File.GetLastWriteTime(file) };
					// The file name overrides the name stored in the data, so FindArchive and
					// CopyBackup see the name the files actually have.
					data.Name = name;
					data.BackupType = BackupArchiveData.BackupTypes.External;
					result.Add(new Archive { Data = data, Content = File.ReadAllBytes(file) });
				}
				catch (Exception ex)
				{
					// An unreadable pair is logged and skipped, so one broken file does not hide
					// the others.
					logger.Warn("The backup {0} on the external storage cannot be read: {1}", file, ex.Message);
				}
			}
			return result;
		}

		private static string RequireExternalStorage()
		{
			var path = ExternalStoragePath;
			if (!Directory.Exists(path))
			{
				throw new PalResourceNotAvailableException("No external storage device is present.");
			}
			return path;
		}

		#endregion

		#region System

		/// <summary>
		/// Gets the preset configurations: the configuration the machine was installed with, and the configuration
		/// files (*.xml) in the Configurations folder of the object data store.
		/// </summary>
		public IEnumerable<string> GetConfigurations()
		{
			var result = new List<string>();
			lock (syncRoot)
			{
				// Installation is offered only once an installation archive exists, that is, after
				// the first load.
				if (archives.Any(a => a.Data.BackupType == BackupArchiveData.BackupTypes.Installation))
				{
					result.Add(InstallationConfiguration);
				}
			}
			var directory = PresetDirectory;
			if (Directory.Exists(directory))
			{
				// Preset names are the file names without extension, sorted; a preset file named
				// Installation is loaded as the installation archive by RestartSystem.
				result.AddRange(Directory.GetFiles(directory, "*.xml").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));
			}
			return result;
		}

		public void ResetConfiguration(string configuration)
		{
			// A null or unknown name is refused. A valid name only replaces any earlier choice and
			// takes effect at RestartSystem.
			if (!GetConfigurations().Contains(configuration))
			{
				throw new PalInvalidResourceException(string.Format("The configuration {0} does not exist.", configuration));
			}
			lock (syncRoot)
			{
				pendingConfiguration = configuration;
			}
			logger.Info("The configuration {0} replaces the current one at the next restart.", configuration);
		}

		/// <summary>
		/// Restarts the machine: the running activities are aborted, the locks and modes of all clients end, and a
		/// configuration chosen by <see cref="ResetConfiguration"/> is loaded.
		/// </summary>
		public void RestartSystem(Guid clientId)
		{
			string configuration;
			lock (syncRoot)
			{
				// The choice is taken and cleared under the lock, so one restart applies a chosen
				// configuration once.
				configuration = pendingConfiguration;
				pendingConfiguration = null;
			}
			// Restart(false) runs before the configuration changes, so activities and client modes
			// end first.
			controlService.Restart(false);
			if (configuration != null)
			{
				if (configuration == InstallationConfiguration)
				{
					Archive installation;
					lock (syncRoot)
					{
						// First finds the archive because Installation was accepted only while
						// such an archive existed, and this service never removes archives.
						installation = archives.First(a => a.Data.BackupType == BackupArchiveData.BackupTypes.Installation);
					}
					machine.Restore(installation.Content);
				}
				else
				{
					var document = new XmlDocument();
					document.Load(Path.Combine(PresetDirectory, configuration + ".xml"));
					machine.Load(document);
				}
				logger.Info("Configuration {0} loaded at restart.", configuration);
			}
			logger.Info("Machine restarted by client {0}.", clientId);
		}

		/// <summary>
		/// Shuts the machine down: the running activities are aborted, and no activities are executed until the
		/// machine is restarted.
		/// </summary>
		public void ShutdownSystem(Guid clientId)
		{
			// Shutdown uses the same control call as RestartSystem, with true, and loads no
			// pending configuration.
			controlService.Restart(true);
			logger.Info("Machine shut down by client {0}.", clientId);
		}

		/// <summary>
		/// Writes the configuration for the software of the first series to the external storage device.
		/// </summary>
		public void PrepareSystemForDowngradeToSeries1()
		{
			var directory = Path.Combine(RequireExternalStorage(), "Series1");
			Directory.CreateDirectory(directory);
			// Requires the storage device; an existing Configuration.xml there is replaced.
			machine.Save().Save(Path.Combine(directory, "Configuration.xml"));
			logger.Info("Configuration for the first series written to {0}.", directory);
		}

		private static string PresetDirectory
		{
			get { return Path.Combine(AppEnvironment.ObjectDataStorePath, "Configurations"); }
		}

		#endregion

		#region Devices and composites

		public IEnumerable<PalBusDeviceData> GetPalBusDevices()
		{
			return SelectPalBusDevices(d => true);
		}

		public IEnumerable<PalBusDeviceData> SelectPalBusDevices(Func<DeviceIdentification, bool> predicate)
		{
			// The predicate sees only the identification; the reference is null for an unassigned
			// device or one whose object no longer exists.
			if (predicate == null)
			{
				throw new ArgumentNullException("predicate");
			}
			lock (syncRoot)
			{
				var result = new List<PalBusDeviceData>();
				foreach (var device in busDevices.Where(d => predicate(d.Identification)))
				{
					var machineObject = device.ObjectId.HasValue ? machine.Find(device.ObjectId.Value) : null;
					result.Add(new PalBusDeviceData(device.Identification, machineObject != null ? machineObject.GetReference() : null,
						device.FirmwareVersion, device.HardwareRevision));
				}
				return result;
			}
		}

		/// <summary>
		/// Gets the configured device objects that have no device on the bus.
		/// </summary>
		public IEnumerable<MachineObjectReference> GetMissingDevices()
		{
			// Lists only missing devices that are their own module, that is, standalone devices
			// and composites or arms themselves; missing parts of a composite are reported through
			// GetIncompleteComposites instead.
			return MissingDevices().Where(d => ModuleOf(d).ObjectId == d.ObjectId).Select(d => d.GetReference()).ToList();
		}

		public IEnumerable<MachineObjectReference> GetIncompleteComposites()
		{
			// Takes the modules of the missing devices, one per id, and keeps a module only when
			// it misses a device other than itself. A standalone missing device is its own module
			// and never appears here. Example: an arm whose gripper device is missing is listed.
			return MissingDevices().Select(ModuleOf).Where(m => m != null && m.ObjectId != Guid.Empty)
				.GroupBy(m => m.ObjectId).Select(g => g.First())
				.Where(m => MissingDevices().Any(d => d.ObjectId != m.ObjectId && ModuleOf(d).ObjectId == m.ObjectId))
				.Select(m => m.GetReference()).ToList();
		}

		public IEnumerable<string> GetIncompleteDeviceFunctions(MachineObjectReference composite)
		{
			var module = FindOrThrow(composite);
			// The names of the composite's missing parts, excluding the composite itself; these
			// names are the device functions GetCandidatesForDeviceFunction accepts.
			return MissingDevices().Where(d => d.ObjectId != module.ObjectId && ModuleOf(d).ObjectId == module.ObjectId).Select(d => d.Name).ToList();
		}

		/// <summary>
		/// Gets the present devices outside the composite that can take the place of its missing device with the
		/// function (devices of the same description).
		/// </summary>
		public IEnumerable<MachineObjectReference> GetCandidatesForDeviceFunction(MachineObjectReference composite, string deviceFunction)
		{
			var module = FindOrThrow(composite);
			// A device function is the name of a missing device within the composite.
			var missing = MissingDevices().FirstOrDefault(d => d.Name == deviceFunction && ModuleOf(d).ObjectId == module.ObjectId);
			if (missing == null)
			{
				throw new PalInvalidResourceException(string.Format("The composite {0} has no missing device {1}.", module.Name, deviceFunction));
			}
			// Candidates are present, have the same description, and belong to another module or
			// to none.
			return PresentDevices().Where(d => d.DescriptionName == missing.DescriptionName && ModuleOf(d).ObjectId != module.ObjectId)
				.Select(d => d.GetReference()).ToList();
		}

		/// <summary>
		/// Gets the present standalone devices of the same description as the missing device (e.g. a device that was
		/// newly found on the bus), which can replace it.
		/// </summary>
		public IEnumerable<MachineObjectReference> GetCandidatesForMissingDevice(MachineObjectReference missingDevice)
		{
			var missing = FindOrThrow(missingDevice);
			// The device must still be missing, that is, have no bus device.
			if (!MissingDevices().Any(d => d.ObjectId == missing.ObjectId))
			{
				throw new PalInvalidResourceException(string.Format("The device {0} is not missing.", missing.Name));
			}
			// Only present standalone devices qualify, so parts of a composite are not offered.
			return PresentDevices().Where(d => d.DescriptionName == missing.DescriptionName && ModuleOf(d).ObjectId == d.ObjectId)
				.Select(d => d.GetReference()).ToList();
		}

		/// <summary>
		/// The device of the replacement takes the place of the missing device: the missing device keeps its
		/// configuration and gets the device on the bus, the replacement object is removed.
		/// </summary>
		public void ReplaceMissingDevice(MachineObjectReference missingDevice, MachineObjectReference replacement)
		{
			var missing = FindOrThrow(missingDevice);
			var candidate = FindOrThrow(replacement);
			// The candidate must be one of the offered candidates, which also checks that the
			// missing device is still missing.
			if (!GetCandidatesForMissingDevice(missingDevice).Any(c => c.ObjectId == candidate.ObjectId))
			{
				throw new PalInvalidResourceException(string.Format("{0} cannot replace {1}.", candidate.Name, missing.Name));
			}
			lock (syncRoot)
			{
				// First finds a bus device because every candidate is present, which means a bus
				// device is assigned to it.
				var device = busDevices.First(d => d.ObjectId == candidate.ObjectId);
				// The bus device moves to the missing object and takes its identification; the
				// candidate object is then left without a bus device and is deleted.
				device.ObjectId = missing.ObjectId;
				device.Identification = IdentificationOf(missing);
			}
			machine.Delete(candidate.ObjectId);
			logger.Info("Device of {0} replaces the missing device {1}.", candidate.Name, missing.Name);
		}

		/// <summary>
		/// Adds a device to a composite; if the composite misses a device of the same description, the added device
		/// takes its place (and its name).
		/// </summary>
		public void AddToComposite(MachineObjectReference composite, MachineObjectReference device)
		{
			var module = FindOrThrow(composite);
			var added = FindOrThrow(device);
			var missing = MissingDevices().FirstOrDefault(d => d.DescriptionName == added.DescriptionName && ModuleOf(d).ObjectId == module.ObjectId);
			// If a missing device of the same description exists, the added device goes to that
			// device's parent, or to the module when it has none; otherwise it goes directly under
			// the module.
			var parent = missing != null ? machine.GetParent(missing.ObjectId) ?? module : module;
			if (missing != null)
			{
				// The missing object is deleted before the move and rename, so the added device
				// takes its place and its name.
				machine.Delete(missing.ObjectId);
			}
			machine.Move(added.ObjectId, parent.GetReference());
			if (missing != null && added.Name != missing.Name)
			{
				machine.Rename(added.ObjectId, missing.Name);
			}
			// Only the added device's identification is refreshed; its children keep theirs.
			UpdateIdentification(added.ObjectId);
		}

		public void RemoveFromComposite(MachineObjectReference device)
		{
			var removed = FindOrThrow(device);
			// A top-level object is not part of a composite. Moving it to null makes it top-level,
			// so ModuleOf then returns the device itself.
			if (machine.GetParent(removed.ObjectId) == null)
			{
				throw new PalInvalidOperationException(string.Format("{0} is not part of a composite.", removed.Name));
			}
			machine.Move(removed.ObjectId, null);
			UpdateIdentification(removed.ObjectId);
		}

		/// <summary>
		/// Removes the object, with its children, from the configuration; their devices stay on the bus unassigned.
		/// </summary>
		public void PurgeMachineObject(MachineObjectReference reference)
		{
			var purged = FindOrThrow(reference);
			// The ids are collected before the delete, while the children can still be found.
			var subtree = SubtreeIds(purged.ObjectId);
			machine.Delete(purged.ObjectId);
			lock (syncRoot)
			{
				// The bus devices of the purged objects stay on the bus, unassigned.
				foreach (var device in busDevices.Where(d => d.ObjectId.HasValue && subtree.Contains(d.ObjectId.Value)))
				{
					device.ObjectId = null;
				}
			}
		}

		/// <summary>
		/// Changes the type of the robot arm to the module class its devices report.
		/// </summary>
		public void ChangeRobotArmType(RobotResources robotArm)
		{
			var arm = FindRobotArm(robotArm);
			string moduleClass;
			lock (syncRoot)
			{
				// Finds the module class reported most often by the devices whose module
				// identification names this arm. On a tie, GroupBy keeps first-seen order and
				// OrderByDescending is stable, so the class seen first wins.
				moduleClass = busDevices.Where(d => d.Identification.ModuleIdentification == arm.Name)
					.GroupBy(d => d.Identification.ModuleClass).OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
			}
			// When the bus reports no class, or the class matches the arm's description, nothing
			// changes.
			if (string.IsNullOrEmpty(moduleClass) || MachineObjectReference.ToDescriptionName(moduleClass) == arm.DescriptionName)
			{
				return;
			}
			var descriptionName = MachineObjectReference.ToDescriptionName(moduleClass);
			if (machine.GetMachineObjectDescription(descriptionName) == null)
			{
				throw new PalInvalidResourceException(string.Format("The robot arm type {0} is unknown.", moduleClass));
			}
			var parent = machine.GetParent(arm.ObjectId);
			// A unique temporary name lets the replacement exist beside the arm until the arm is
			// deleted; the arm's name is then given to the replacement.
			var temporaryName = arm.Name + "_" + Guid.NewGuid().ToString("N");
			var replacement = machine.Create(descriptionName, temporaryName, parent != null ? parent.GetReference() : null);
			// Parameter values are carried over only where the new description has a parameter of
			// the same name.
			var values = arm.Parameters.Where(p => replacement.MachineObjectDescription.HasParameter(p.Name)).ToDictionary(p => p.Name, p => p.Value);
			if (values.Count > 0)
			{
				machine.SetValues(replacement.ObjectId, values);
			}
			// Children move to the replacement before the arm is deleted, so they are kept.
			foreach (var child in machine.GetChildren(arm.ObjectId))
			{
				machine.Move(child.ObjectId, replacement.GetReference());
			}
			var name = arm.Name;
			machine.Delete(arm.ObjectId);
			machine.Rename(replacement.ObjectId, name);
			// The whole subtree is refreshed because each device's identification contains its
			// module's type and name.
			foreach (var id in SubtreeIds(replacement.ObjectId))
			{
				UpdateIdentification(id);
			}
			logger.Info("Robot arm {0} changed to type {1}.", name, moduleClass);
		}

		/// <summary>
		/// Writes the identification of the robot arm (its name and type) to the devices of the arm.
		/// </summary>
		public void RebrandModuleIdentification(RobotResources robotArm)
		{
			var arm = FindRobotArm(robotArm);
			// Refreshes every device below the arm from the current names and types; nothing in
			// the machine changes.
			foreach (var id in SubtreeIds(arm.ObjectId))
			{
				UpdateIdentification(id);
			}
		}

		public bool CanRename(MachineObjectReference reference)
		{
			var machineObject = machine.Find(reference);
			if (machineObject == null)
			{
				return false;
			}
			bool immutable;
			// A missing IsImmutable or IsEmbeddedResource parameter does not prevent renaming;
			// only a true value does.
			return !(machineObject.TryGetValue("IsImmutable", out immutable) && immutable)
				&& !(machineObject.TryGetValue("IsEmbeddedResource", out immutable) && immutable);
		}

		public bool RenameMachineObject(MachineObjectReference reference, string newName)
		{
			// Invalid requests give false instead of an exception: a blank name or one containing
			// any of invalidNameCharacters is refused, and the stored name is trimmed.
			if (!CanRename(reference) || string.IsNullOrWhiteSpace(newName) || newName.IndexOfAny(invalidNameCharacters) >= 0)
			{
				return false;
			}
			var machineObject = machine.Find(reference);
			try
			{
				machine.Rename(machineObject.ObjectId, newName.Trim());
			}
			catch (PalInvalidOperationException ex)
			{
				// A PalInvalidOperationException from the rename becomes false; other exceptions
				// propagate.
				logger.Info("Rename of {0} to {1} refused: {2}", machineObject.Name, newName, ex.Message);
				return false;
			}
			// Renaming a module changes the identification of every device below it, so the whole
			// subtree is refreshed.
			foreach (var id in SubtreeIds(machineObject.ObjectId))
			{
				UpdateIdentification(id);
			}
			return true;
		}

		private static bool IsDevice(IMachineObjectData machineObject)
		{
			// An object is a device when its description has a DeviceState parameter.
			return machineObject.MachineObjectDescription != null && machineObject.MachineObjectDescription.HasParameter("DeviceState");
		}

		private List<MachineObjectData> DeviceObjects()
		{
			return machine.Objects.Where(IsDevice).ToList();
		}

		private List<MachineObjectData> MissingDevices()
		{
			lock (syncRoot)
			{
				// Missing means no bus device is assigned to the device object; PresentDevices is
				// the complement over the same device objects.
				var assigned = new HashSet<Guid>(busDevices.Where(d => d.ObjectId.HasValue).Select(d => d.ObjectId.Value));
				return DeviceObjects().Where(d => !assigned.Contains(d.ObjectId)).ToList();
			}
		}

		private List<MachineObjectData> PresentDevices()
		{
			lock (syncRoot)
			{
				var assigned = new HashSet<Guid>(busDevices.Where(d => d.ObjectId.HasValue).Select(d => d.ObjectId.Value));
				return DeviceObjects().Where(d => assigned.Contains(d.ObjectId)).ToList();
			}
		}

		/// <summary>
		/// Gets the module a device belongs to: the nearest composite or robot arm containing it (or the device
		/// itself), otherwise the device.
		/// </summary>
		private MachineObjectData ModuleOf(MachineObjectData device)
		{
			// Walks up from the device itself, and the first object with the IComposite or
			// IRobotArm capability is the module; for a device below a composite below an arm, the
			// composite is returned.
			for (var current = device; current != null; current = machine.GetParent(current.ObjectId))
			{
				if (machine.HasCapability(current, "IComposite") || machine.HasCapability(current, ParametersNames.IRobotArm))
				{
					return current;
				}
			}
			// Without such an ancestor, the device is its own module.
			return device;
		}

		private DeviceIdentification IdentificationOf(MachineObjectData device)
		{
			var module = ModuleOf(device);
			// For a standalone device, the module fields repeat the device's own type and name.
			return new DeviceIdentification(MachineObjectReference.ToTypeName(device.DescriptionName), device.Name,
				MachineObjectReference.ToTypeName(module.DescriptionName), module.Name);
		}

		private Version FirmwareVersionOf()
		{
			var version = machine.SystemInformation.SoftwareVersion ?? new Version(1, 0);
			return new Version(version.Major, version.Minor, Math.Max(0, version.Build));
		}

		private void UpdateIdentification(Guid objectId)
		{
			var machineObject = machine.Find(objectId);
			// Non-device objects and devices without a bus device are ignored.
			if (machineObject == null || !IsDevice(machineObject))
			{
				return;
			}
			lock (syncRoot)
			{
				var device = busDevices.FirstOrDefault(d => d.ObjectId == objectId);
				if (device != null)
				{
					device.Identification = IdentificationOf(machineObject);
				}
			}
		}

		private HashSet<Guid> SubtreeIds(Guid objectId)
		{
			// Traverses depth first over GetChildren with an explicit stack; HashSet.Add skips ids
			// already seen, and the result includes the start id.
			var result = new HashSet<Guid>();
			var pending = new Stack<Guid>();
			pending.Push(objectId);
			while (pending.Count > 0)
			{
				var id = pending.Pop();
				if (result.Add(id))
				{
					foreach (var child in machine.GetChildren(id))
					{
						pending.Push(child.ObjectId);
					}
				}
			}
			return result;
		}

		private MachineObjectData FindRobotArm(RobotResources robotArm)
		{
			var arms = machine.Objects.Where(o => machine.HasCapability(o, ParametersNames.IRobotArm)).ToList();
			// RIGHT is used only when Right is set without Left; every other combination,
			// including neither flag, looks for LEFT.
			var side = (robotArm & RobotResources.Right) != 0 && (robotArm & RobotResources.Left) == 0 ? "RIGHT" : "LEFT";
			// The arm is found by "RIGHT" or "LEFT" in its upper-cased name. For LEFT, the
			// fallback is the first arm without "RIGHT" in its name, so a single arm with a
			// neutral name serves as the left arm.
			var arm = arms.FirstOrDefault(a => a.Name.ToUpperInvariant().Contains(side))
				?? (side == "LEFT" ? arms.FirstOrDefault(a => !a.Name.ToUpperInvariant().Contains("RIGHT")) : null);
			if (arm == null)
			{
				throw new PalInvalidResourceException(string.Format("The machine has no robot arm {0}.", robotArm));
			}
			return arm;
		}

		private MachineObjectData FindOrThrow(MachineObjectReference reference)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			var found = machine.Find(reference);
			if (found == null)
			{
				// The message uses the reference's object name when it has one.
				throw new PalInvalidResourceException(string.Format("The machine object {0} does not exist.", reference.ObjectName ?? reference.ToString()));
			}
			return found;
		}

		private MachineObjectData FindOrThrow(Guid objectId)
		{
			var found = machine.Find(objectId);
			if (found == null)
			{
				throw new PalInvalidResourceException(string.Format("The machine object {0} does not exist.", objectId));
			}
			return found;
		}

		#endregion

		#region Consumables

		/// <summary>
		/// Gets the tools that are neither mounted on a robot arm nor parked in a park slot.
		/// </summary>
		public IEnumerable<MachineObjectReference> GetUnavailTools()
		{
			// A tool is unavailable when it has no parent, or when its parent is neither a tool
			// control nor a park slot, judged by capability or by a description name containing
			// ToolControl or AdapterControl.
			return machine.Objects.Where(o => machine.HasCapability(o, "ITool")).Where(tool =>
			{
				var parent = machine.GetParent(tool.ObjectId);
				return parent == null || !(machine.HasCapability(parent, ParametersNames.IToolControl) || machine.HasCapability(parent, ParametersNames.IParkSlot)
					|| parent.DescriptionName.Contains(ParametersNames.ToolControl) || parent.DescriptionName.Contains(ParametersNames.AdapterControl));
			}).Select(t => t.GetReference()).ToList();
		}

		/// <summary>
		/// Gets the syringe types of the same kind and volume as the one of the tool, except the one it has.
		/// </summary>
		public IEnumerable<MachineObjectReference> GetCandidatesForNeedleExchange(Guid toolId)
		{
			var tool = FindOrThrow(toolId);
			var current = CurrentSyringeType(tool);
			// The kinds are the ISyringeType* capabilities of the current type; a tool without a
			// current type accepts any object with such a capability.
			var kinds = current != null ? SyringeKinds(current) : new List<string> { "ISyringeType" };
			double volume;
			// Volumes are compared only when the current type has one; a candidate without a
			// volume passes, and otherwise the volumes must match within 1e-9.
			var hasVolume = current != null && current.TryGetValue("SyringeVolume", out volume);
			// The current type itself is left out of the candidates.
			return machine.Objects.Where(o => current == null || o.ObjectId != current.ObjectId)
				.Where(o => SyringeKinds(o).Any(k => kinds.Contains(k) || (current == null && k.StartsWith("ISyringeType", StringComparison.Ordinal))))
				.Where(o =>
				{
					double candidateVolume, currentVolume;
					return !hasVolume || !o.TryGetValue("SyringeVolume", out candidateVolume)
						|| (current.TryGetValue("SyringeVolume", out currentVolume) && Math.Abs(candidateVolume - currentVolume) < 1e-9);
				})
				.Select(o => o.GetReference()).ToList();
		}

		/// <summary>
		/// Gives the tool the needle of a syringe type: the tool refers to the type and takes over its needle data;
		/// its product number is made from the type.
		/// </summary>
		public bool ExchangeNeedle(Guid toolId, Guid templateId)
		{
			var tool = FindOrThrow(toolId);
			bool exchangeable;
			// A tool without the IsNeedleExchangeable parameter counts as exchangeable.
			if (tool.TryGetValue("IsNeedleExchangeable", out exchangeable) && !exchangeable)
			{
				return false;
			}
			var template = machine.Find(templateId);
			// The template must be one of the candidates, which ties it to the tool's syringe kind
			// and volume.
			if (template == null || !GetCandidatesForNeedleExchange(toolId).Any(c => c.ObjectId == templateId))
			{
				return false;
			}
			var productNumber = template.Name;
			// An invalid product number throws instead of returning false; nothing has been
			// changed at this point.
			if (!productNumberFormat.IsMatch(productNumber))
			{
				throw new PalInvalidFormatException(productNumber, string.Format("The product number '{0}' made from the needle type is not valid.", productNumber));
			}
			var values = new Dictionary<string, object>();
			// Only the needle parameters both the tool and the template have are copied; all
			// values are written in one SetValues call.
			foreach (var name in new[] { "NeedleLength", "Gauge", "PointStyle", "ScaleLength", "PlungerTip" })
			{
				if (tool.MachineObjectDescription.HasParameter(name) && template.MachineObjectDescription.HasParameter(name))
				{
					values[name] = template.GetValue(name);
				}
			}
			if (tool.MachineObjectDescription.HasParameter("SyringeType"))
			{
				values["SyringeType"] = template.GetReference();
			}
			if (tool.MachineObjectDescription.HasParameter("ProductNumber"))
			{
				values["ProductNumber"] = productNumber;
			}
			machine.SetValues(tool.ObjectId, values);
			logger.Info("Needle of {0} exchanged to {1}.", tool.Name, template.Name);
			return true;
		}

		/// <summary>
		/// Resets the wear of the tool's plunger: strokes, remaining strokes and wear level start anew.
		/// </summary>
		public bool ReplacePlunger(Guid toolId)
		{
			var tool = FindOrThrow(toolId);
			var description = tool.MachineObjectDescription;
			if (!description.HasParameter("StrokesCount"))
			{
				return false;
			}
			// Only StrokesCount is required; the other counters are reset where the description
			// has them.
			var values = new Dictionary<string, object> { { "StrokesCount", 0 } };
			int maximum;
			// RemainingStrokes is reset to MaximumStrokesCount only when the tool has a value for
			// it; otherwise it stays.
			if (description.HasParameter("RemainingStrokes") && tool.TryGetValue("MaximumStrokesCount", out maximum))
			{
				values["RemainingStrokes"] = maximum;
			}
			if (description.HasParameter("StrokesAboveMaximum"))
			{
				values["StrokesAboveMaximum"] = 0;
			}
			if (description.HasParameter("WearLevel"))
			{
				values["WearLevel"] = 0.0;
			}
			machine.SetValues(tool.ObjectId, values);
			logger.Info("Plunger of {0} replaced.", tool.Name);
			return true;
		}

		/// <summary>
		/// Writes the data of the tool to its smart syringe (the values of the parameters both have).
		/// </summary>
		public void PushSmartSyringeData(Guid toolId)
		{
			var tool = FindOrThrow(toolId);
			// The smart syringe is the first child with the ISmartSyringe or IToolSmartObject
			// capability.
			var smart = machine.GetChildren(toolId).FirstOrDefault(c => machine.HasCapability(c, "ISmartSyringe") || machine.HasCapability(c, "IToolSmartObject"));
			if (smart == null)
			{
				throw new PalInvalidOperationException(string.Format("The tool {0} has no smart syringe.", tool.Name));
			}
			// Values are copied where both objects have a parameter of the same name and value
			// type.
			var values = tool.Parameters.Where(p => smart.MachineObjectDescription.HasParameter(p.Name)
				&& smart.MachineObjectDescription.GetParameterDescription(p.Name).ValueType == p.ParameterDescription.ValueType)
				.ToDictionary(p => p.Name, p => p.Value);
			if (values.Count > 0)
			{
				machine.SetValues(smart.ObjectId, values);
			}
			logger.Info("{0} values of {1} written to its smart syringe.", values.Count, tool.Name);
		}

		public bool ModifyProductNumber(Guid toolId, string newProductNumber)
		{
			var tool = FindOrThrow(toolId);
			// An empty or badly formed number, or a tool without ProductNumber, gives false.
			if (string.IsNullOrEmpty(newProductNumber) || !productNumberFormat.IsMatch(newProductNumber) || !tool.MachineObjectDescription.HasParameter("ProductNumber"))
			{
				return false;
			}
			machine.SetValue(tool.ObjectId, "ProductNumber", newProductNumber);
			return true;
		}

		private MachineObjectData CurrentSyringeType(MachineObjectData tool)
		{
			MachineObjectReference reference;
			// Null when the tool has no SyringeType value or the referenced object no longer
			// exists.
			return tool.TryGetValue("SyringeType", out reference) && reference != null ? machine.Find(reference) : null;
		}

		private static List<string> SyringeKinds(IMachineObjectData machineObject)
		{
			var description = machineObject.MachineObjectDescription;
			// An object without a description has no syringe kinds.
			var capabilities = description != null ? description.Capabilities : Enumerable.Empty<string>();
			return capabilities.Where(c => c.StartsWith("ISyringeType", StringComparison.Ordinal)).ToList();
		}

		#endregion

		#region Identity and firmware

		public bool SetSerialNumber(Guid clientId, string serialNumber)
		{
			// The format is checked before access, so an invalid number returns false for any
			// client.
			if (string.IsNullOrEmpty(serialNumber) || !serialNumberFormat.IsMatch(serialNumber))
			{
				return false;
			}
			controlService.CheckAccess(clientId, RobotResources.Maintenance);
			machine.SerialNumber = serialNumber;
			logger.Info("Serial number set to {0}.", serialNumber);
			return true;
		}

		/// <summary>
		/// Firmware is downloaded through the web interface of a robot's controller; the in-memory machine has none.
		/// </summary>
		public void AllowFwWebDownload(out int numberOfUnits)
		{
			throw new PalInvalidOperationException("Firmware download through the web interface is not offered by the simulated machine.");
		}

		public void DisallowFwWebDownload()
		{
			throw new PalInvalidOperationException("Firmware download through the web interface is not offered by the simulated machine.");
		}

		#endregion
	}
}
