/*
 * Tells whether a tool supports plunger calibration; it does not derive from ITool.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolPlungerStrategy : IMachineObjectData
	{
		ParameterAccessor<bool> SupportsPlungerCalibration { get; }
	}
}
