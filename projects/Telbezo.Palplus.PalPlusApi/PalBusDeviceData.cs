using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A device on the bus of the machine and the machine object it belongs to.
	/// </summary>
	public class PalBusDeviceData
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="identification">What the device reports about itself.</param>
		/// <param name="machineObject">The machine object of the device, null if the device is not configured.</param>
		/// <param name="firmwareVersion">The version of the firmware of the device.</param>
		/// <param name="hardwareRevision">The revision of the hardware of the device.</param>
		public PalBusDeviceData(DeviceIdentification identification, MachineObjectReference machineObject, Version firmwareVersion, Version hardwareRevision)
		{
			DeviceIdentification = identification;
			MachineObject = machineObject;
			FirmwareVersion = firmwareVersion;
			HardwareRevision = hardwareRevision;
		}

		public DeviceIdentification DeviceIdentification { get; private set; }

		public MachineObjectReference MachineObject { get; private set; }

		public Version FirmwareVersion { get; private set; }

		public Version HardwareRevision { get; private set; }
	}
}
