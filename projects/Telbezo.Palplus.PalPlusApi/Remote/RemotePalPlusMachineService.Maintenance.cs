/*
 * Implements IMachineMaintenanceService by passing each call through Remote to the web service
 * proxy and converting between the service's wire types and the API's types. Settings, backups,
 * time zones and bus devices are converted with ToSettings, FromSettings, ToBackup, FromBackup and
 * ToDevice, and machine object references go through Wire and ToReferences. When an array reply
 * comes back null, it becomes an empty collection, so the listing methods never hand out null.
 * Calls that change machine objects are followed by AfterChange, which runs only once the remote
 * call has returned without throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// <see cref="IMachineMaintenanceService"/> over the wire.
	/// </summary>
	public partial class RemotePalPlusMachineService : IMachineMaintenanceService
	{
		public SystemSettings GetSystemSettings()
		{
			// A null reply is passed on as null rather than converted, so callers must handle
			// missing settings.
			var settings = Remote(p => p.GetSystemSettings());
			return settings != null ? settings.ToSettings() : null;
		}

		public void SetSystemSettings(SystemSettings settings)
		{
			// Checked before any remote call, so a null never reaches FromSettings or the wire.
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}
			Remote(p => p.SetSystemSettings(SystemSettingsType.FromSettings(settings)));
		}

		public DateTime GetDateTime()
		{
			return Remote(p => p.GetDateTime());
		}

		public void SetDateTime(DateTime dateTime)
		{
			Remote(p => p.SetDateTime(dateTime));
		}

		public IEnumerable<string[]> GetSupportedTimeZones()
		{
			// Each time zone becomes a two-element array, Id first and DisplayName second; ToList
			// runs the call and the conversion now, not on enumeration.
			return (Remote(p => p.GetSupportedTimeZones()) ?? new TimeZoneType[0]).Select(t => new[] { t.Id, t.DisplayName }).ToList();
		}

		public IEnumerable<string> GetSupportedCultures()
		{
			return Remote(p => p.GetSupportedCultures()) ?? new string[0];
		}

		public IEnumerable<string> GetSupportedUICultures()
		{
			return Remote(p => p.GetSupportedUICultures()) ?? new string[0];
		}

		public IEnumerable<BackupArchiveData> GetBackupArchives()
		{
			// ToList runs ToBackup once per archive at call time, so later enumeration makes no
			// further remote calls.
			return (Remote(p => p.GetBackupArchives()) ?? new BackupArchiveType[0]).Select(b => b.ToBackup()).ToList();
		}

		public void CreateUserBackup(Guid clientId, string comment)
		{
			Remote(p => p.CreateUserBackup(clientId, comment));
		}

		public void CopyBackup(Guid clientId, BackupArchiveData backup)
		{
			Remote(p => p.CopyBackup(clientId, BackupArchiveType.FromBackup(backup)));
		}

		public void RestoreBackup(Guid clientId, BackupArchiveData backup)
		{
			// AfterChange runs only when RestoreBackup returned without an exception; a failing
			// restore skips it.
			Remote(p => p.RestoreBackup(clientId, BackupArchiveType.FromBackup(backup)));
			AfterChange();
		}

		public int GetNumberOfChunksForBackup(Guid clientId, BackupArchiveData backup)
		{
			// GetBackup fetches one chunk per call, and this count tells the caller how many chunk
			// indexes exist for the backup.
			return Remote(p => p.GetNumberOfChunksForBackup(clientId, BackupArchiveType.FromBackup(backup)));
		}

		public byte[] GetBackup(Guid clientId, BackupArchiveData backup, int chunkIndex)
		{
			return Remote(p => p.GetBackup(clientId, BackupArchiveType.FromBackup(backup), chunkIndex));
		}

		public void CreateDiagnosticsBackup(Guid clientId)
		{
			Remote(p => p.CreateDiagnosticsBackup(clientId));
		}

		public bool GetStorageDeviceState()
		{
			return Remote(p => p.GetStorageDeviceState());
		}

		public IEnumerable<string> GetConfigurations()
		{
			return Remote(p => p.GetConfigurations()) ?? new string[0];
		}

		public void ResetConfiguration(string configuration)
		{
			Remote(p => p.ResetConfiguration(configuration));
		}

		public void RestartSystem(Guid clientId)
		{
			Remote(p => p.RestartSystem(clientId));
		}

		public void ShutdownSystem(Guid clientId)
		{
			Remote(p => p.ShutdownSystem(clientId));
		}

		public void PrepareSystemForDowngradeToSeries1()
		{
			Remote(p => p.PrepareSystemForDowngradeToSeries1());
		}

		public IEnumerable<PalBusDeviceData> GetPalBusDevices()
		{
			return (Remote(p => p.GetPalBusDevices()) ?? new PalBusDeviceType[0]).Select(d => d.ToDevice()).ToList();
		}

		/// <summary>
		/// Gets the devices of the robot whose identification the predicate accepts.
		/// </summary>
		public IEnumerable<PalBusDeviceData> SelectPalBusDevices(Func<DeviceIdentification, bool> predicate)
		{
			if (predicate == null)
			{
				throw new ArgumentNullException("predicate");
			}
			// Filters on the client: every device is fetched through GetPalBusDevices and the
			// predicate runs once per device on its DeviceIdentification.
			return GetPalBusDevices().Where(d => predicate(d.DeviceIdentification)).ToList();
		}

		public IEnumerable<MachineObjectReference> GetMissingDevices()
		{
			return ToReferences(Remote(p => p.GetMissingDevices()));
		}

		public IEnumerable<MachineObjectReference> GetIncompleteComposites()
		{
			return ToReferences(Remote(p => p.GetIncompleteComposites()));
		}

		public IEnumerable<string> GetIncompleteDeviceFunctions(MachineObjectReference composite)
		{
			// A null list of functions becomes an empty array, like the other listing calls.
			return Remote(p => p.GetIncompleteDeviceFunctions(Wire(composite))) ?? new string[0];
		}

		public IEnumerable<MachineObjectReference> GetCandidatesForDeviceFunction(MachineObjectReference composite, string deviceFunction)
		{
			return ToReferences(Remote(p => p.GetCandidatesForDeviceFunction(Wire(composite), deviceFunction)));
		}

		public IEnumerable<MachineObjectReference> GetCandidatesForMissingDevice(MachineObjectReference missingDevice)
		{
			return ToReferences(Remote(p => p.GetCandidatesForMissingDevice(Wire(missingDevice))));
		}

		public void ReplaceMissingDevice(MachineObjectReference missingDevice, MachineObjectReference replacement)
		{
			Remote(p => p.ReplaceMissingDevice(Wire(missingDevice), Wire(replacement)));
			AfterChange();
		}

		public void AddToComposite(MachineObjectReference composite, MachineObjectReference device)
		{
			Remote(p => p.AddToComposite(Wire(composite), Wire(device)));
			AfterChange();
		}

		public void RemoveFromComposite(MachineObjectReference device)
		{
			Remote(p => p.RemoveFromComposite(Wire(device)));
			AfterChange();
		}

		public void PurgeMachineObject(MachineObjectReference reference)
		{
			Remote(p => p.PurgeMachineObject(Wire(reference)));
			AfterChange();
		}

		public void ChangeRobotArmType(RobotResources robotArm)
		{
			// The RobotResources value goes over the wire as its integer.
			Remote(p => p.ChangeRobotArmType((int)robotArm));
			AfterChange();
		}

		public void RebrandModuleIdentification(RobotResources robotArm)
		{
			Remote(p => p.RebrandModuleIdentification((int)robotArm));
		}

		public bool CanRename(MachineObjectReference reference)
		{
			return Remote(p => p.CanRename(Wire(reference)));
		}

		public bool RenameMachineObject(MachineObjectReference reference, string newName)
		{
			// The result is kept, AfterChange runs whether or not the rename reported success, and
			// then the result is returned.
			bool renamed = Remote(p => p.RenameMachineObject(Wire(reference), newName));
			AfterChange();
			return renamed;
		}

		public IEnumerable<MachineObjectReference> GetUnavailTools()
		{
			// These two calls use request objects on the wire, so the array is read from the
			// result property before ToReferences converts it.
			return ToReferences(Remote(p => p.GetUnavailableTools(new GetUnavailableToolsRequest()).GetUnavailableToolsResult));
		}

		public IEnumerable<MachineObjectReference> GetCandidatesForNeedleExchange(Guid toolId)
		{
			return ToReferences(Remote(p => p.GetCandidatesForNeedleExchange(new GetCandidatesForNeedleExchangeRequest(toolId)).GetCandidatesForNeedleExchangeResult));
		}

		public bool ExchangeNeedle(Guid toolId, Guid templateId)
		{
			// As with the rename, AfterChange runs whatever the returned flag says.
			bool exchanged = Remote(p => p.ExchangeNeedle(toolId, templateId));
			AfterChange();
			return exchanged;
		}

		public bool ReplacePlunger(Guid toolId)
		{
			bool replaced = Remote(p => p.ReplacePlunger(toolId));
			AfterChange();
			return replaced;
		}

		public void PushSmartSyringeData(Guid toolId)
		{
			Remote(p => p.PushSmartSyringeData(toolId));
		}

		public bool ModifyProductNumber(Guid toolId, string newProductNumber)
		{
			bool modified = Remote(p => p.ModifyProductNumber(toolId, newProductNumber));
			AfterChange();
			return modified;
		}

		public bool SetSerialNumber(Guid clientId, string serialNumber)
		{
			return Remote(p => p.SetSerialNumber(clientId, serialNumber));
		}

		public void AllowFwWebDownload(out int numberOfUnits)
		{
			// The count of units is the remote call's return value, handed out through the out
			// parameter.
			numberOfUnits = Remote(p => p.AllowFwWebDownload());
		}

		public void DisallowFwWebDownload()
		{
			Remote(p => p.DisallowFwWebDownload());
		}
	}
}
