using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// A machine without a robot: its configuration is read from and written to offline data, or copied from a
	/// connected machine.
	/// </summary>
	public interface IMachineOfflineService : IService
	{
		/// <summary>
		/// True once a configuration was read.
		/// </summary>
		bool IsLoaded { get; }

		/// <summary>
		/// The parameters copied from a connected machine by <see cref="ReadConfiguration(IMachineDataService, IMachineMaintenanceService)"/>.
		/// </summary>
		ParameterFragment SynchronizedParameterFragment { get; set; }

		/// <summary>
		/// Reads the configuration from offline data.
		/// </summary>
		void ReadConfiguration(IPalPlusDataProvider provider);

		/// <summary>
		/// Copies the configuration of a connected machine.
		/// </summary>
		void ReadConfiguration(IMachineDataService dataService, IMachineMaintenanceService maintenanceService);

		/// <summary>
		/// Copies only the referenced objects (with their children) and the given objects of a connected machine,
		/// each below its parents; null for none.
		/// </summary>
		void ReadConfiguration(IMachineDataService dataService, IMachineMaintenanceService maintenanceService,
			IEnumerable<MachineObjectReference> objects, IEnumerable<IMachineObjectData> additionalObjects);

		/// <summary>
		/// Writes the configuration to offline data.
		/// </summary>
		void WriteConfiguration(IPalPlusDataProvider provider);

		/// <summary>
		/// Replaces the objects of the configuration by the given ones (matched by object id).
		/// </summary>
		void UpdateConfiguration(IEnumerable<IMachineObjectData> machineObjects);
	}
}
