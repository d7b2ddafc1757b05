using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for valve drives.</summary>
	public interface IValveDrive : IMachineObjectData
	{
	}
}
