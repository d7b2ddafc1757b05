using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Maintenance of a machine: settings, clock, backups, devices and composites, consumables, identity.
	/// </summary>
	public interface IMachineMaintenanceService : IService
	{
		#region Settings and clock

		SystemSettings GetSystemSettings();

		void SetSystemSettings(SystemSettings settings);

		DateTime GetDateTime();

		void SetDateTime(DateTime dateTime);

		/// <summary>
		/// Gets the time zones: [0] the id stored in the settings, [1] the display text.
		/// </summary>
		IEnumerable<string[]> GetSupportedTimeZones();

		/// <summary>
		/// Gets the names of the cultures for formats.
		/// </summary>
		IEnumerable<string> GetSupportedCultures();

		/// <summary>
		/// Gets the names of the cultures for texts.
		/// </summary>
		IEnumerable<string> GetSupportedUICultures();

		#endregion

		#region Backups

		IEnumerable<BackupArchiveData> GetBackupArchives();

		void CreateUserBackup(Guid clientId, string comment);

		/// <summary>
		/// Copies a backup to the external storage device.
		/// </summary>
		void CopyBackup(Guid clientId, BackupArchiveData backup);

		void RestoreBackup(Guid clientId, BackupArchiveData backup);

		/// <summary>
		/// Gets the number of chunks <see cref="GetBackup"/> delivers the backup in.
		/// </summary>
		int GetNumberOfChunksForBackup(Guid clientId, BackupArchiveData backup);

		/// <summary>
		/// Gets a chunk of a backup.
		/// </summary>
		byte[] GetBackup(Guid clientId, BackupArchiveData backup, int chunkIndex);

		/// <summary>
		/// Writes the diagnostic data of the machine to the external storage device.
		/// </summary>
		void CreateDiagnosticsBackup(Guid clientId);

		/// <summary>
		/// True if an external storage device is present.
		/// </summary>
		bool GetStorageDeviceState();

		#endregion

		#region System

		/// <summary>
		/// Gets the names of the preset configurations.
		/// </summary>
		IEnumerable<string> GetConfigurations();

		/// <summary>
		/// Replaces the configuration by a preset configuration (takes effect after a restart).
		/// </summary>
		void ResetConfiguration(string configuration);

		void RestartSystem(Guid clientId);

		void ShutdownSystem(Guid clientId);

		/// <summary>
		/// Prepares the configuration for the software of the first series.
		/// </summary>
		void PrepareSystemForDowngradeToSeries1();

		#endregion

		#region Devices and composites

		IEnumerable<PalBusDeviceData> GetPalBusDevices();

		IEnumerable<PalBusDeviceData> SelectPalBusDevices(Func<DeviceIdentification, bool> predicate);

		/// <summary>
		/// Gets the configured objects whose device is missing.
		/// </summary>
		IEnumerable<MachineObjectReference> GetMissingDevices();

		/// <summary>
		/// Gets the composites some of whose device functions are missing.
		/// </summary>
		IEnumerable<MachineObjectReference> GetIncompleteComposites();

		IEnumerable<string> GetIncompleteDeviceFunctions(MachineObjectReference composite);

		IEnumerable<MachineObjectReference> GetCandidatesForDeviceFunction(MachineObjectReference composite, string deviceFunction);

		IEnumerable<MachineObjectReference> GetCandidatesForMissingDevice(MachineObjectReference missingDevice);

		void ReplaceMissingDevice(MachineObjectReference missingDevice, MachineObjectReference replacement);

		void AddToComposite(MachineObjectReference composite, MachineObjectReference device);

		void RemoveFromComposite(MachineObjectReference device);

		/// <summary>
		/// Removes an object and its configuration completely.
		/// </summary>
		void PurgeMachineObject(MachineObjectReference reference);

		/// <summary>
		/// Changes the type of the robot arm to the one of the devices found.
		/// </summary>
		void ChangeRobotArmType(RobotResources robotArm);

		/// <summary>
		/// Writes the module identification of the robot arm to its devices.
		/// </summary>
		void RebrandModuleIdentification(RobotResources robotArm);

		bool CanRename(MachineObjectReference reference);

		bool RenameMachineObject(MachineObjectReference reference, string newName);

		#endregion

		#region Consumables

		/// <summary>
		/// Gets the tools that are configured but not available.
		/// </summary>
		IEnumerable<MachineObjectReference> GetUnavailTools();

		/// <summary>
		/// Gets the needle types the needle of the tool can be exchanged with.
		/// </summary>
		IEnumerable<MachineObjectReference> GetCandidatesForNeedleExchange(Guid toolId);

		bool ExchangeNeedle(Guid toolId, Guid templateId);

		bool ReplacePlunger(Guid toolId);

		/// <summary>
		/// Writes the data of the tool to its smart syringe.
		/// </summary>
		void PushSmartSyringeData(Guid toolId);

		bool ModifyProductNumber(Guid toolId, string newProductNumber);

		#endregion

		#region Identity and firmware

		bool SetSerialNumber(Guid clientId, string serialNumber);

		/// <summary>
		/// Allows to download firmware through the web interface of the machine.
		/// </summary>
		/// <param name="numberOfUnits">The number of devices that may be updated.</param>
		void AllowFwWebDownload(out int numberOfUnits);

		void DisallowFwWebDownload();

		#endregion
	}
}
