using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for drives that must be calibrated, such as the centrifuge drives.</summary>
	public interface ICalibratableDrive : IMachineObjectData
	{
	}
}
