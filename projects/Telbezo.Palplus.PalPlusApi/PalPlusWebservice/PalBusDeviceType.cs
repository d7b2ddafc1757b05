/*
 * Copies a bus device to and from a flat wire type that XmlSerializer writes through its public
 * properties. FromDevice flattens the identification into four strings and each version into its
 * text; ToDevice rebuilds those parts and turns null or empty text into a null version.
 */
using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A device on the bus of the machine, on the wire.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class PalBusDeviceType
    {
        public string DeviceClass { get; set; }
        public string DeviceFunction { get; set; }
        public string ModuleClass { get; set; }
        public string ModuleIdentification { get; set; }
        public ReferenceType MachineObject { get; set; }
        public string FirmwareVersion { get; set; }
        public string HardwareRevision { get; set; }

        /// <summary>
        /// Creates the wire form of a device; null for null.
        /// </summary>
        public static PalBusDeviceType FromDevice(PalBusDeviceData device)
        {
            if (device == null)
            {
                return null;
            }
            // A device without an identification still yields four strings, taken from a fresh
            // default DeviceIdentification.
            var identification = device.DeviceIdentification ?? new DeviceIdentification();
            return new PalBusDeviceType
            {
                DeviceClass = identification.DeviceClass,
                DeviceFunction = identification.DeviceFunction,
                ModuleClass = identification.ModuleClass,
                ModuleIdentification = identification.ModuleIdentification,
                MachineObject = ReferenceType.FromReference(device.MachineObject),
                FirmwareVersion = device.FirmwareVersion != null ? device.FirmwareVersion.ToString() : null,
                HardwareRevision = device.HardwareRevision != null ? device.HardwareRevision.ToString() : null,
            };
        }

        /// <summary>
        /// Creates the device of this wire form.
        /// </summary>
        public PalBusDeviceData ToDevice()
        {
            // ToDevice always builds a DeviceIdentification, so a device sent without one comes
            // back with one. new Version throws on text that is not a version, such as "1.x",
            // while "2.1.0" round-trips through ToString unchanged.
            return new PalBusDeviceData(
                new DeviceIdentification(DeviceClass, DeviceFunction, ModuleClass, ModuleIdentification),
                MachineObject != null ? MachineObject.ToReference() : null,
                string.IsNullOrEmpty(FirmwareVersion) ? null : new Version(FirmwareVersion),
                string.IsNullOrEmpty(HardwareRevision) ? null : new Version(HardwareRevision));
        }
    }
}
