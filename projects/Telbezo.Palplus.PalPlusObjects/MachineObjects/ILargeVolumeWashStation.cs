using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for large volume wash stations.</summary>
	public interface ILargeVolumeWashStation : IMachineObjectData
	{
	}
}
