using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for park stations for tools.</summary>
	public interface IParkStation : IMachineObjectData
	{
	}
}
