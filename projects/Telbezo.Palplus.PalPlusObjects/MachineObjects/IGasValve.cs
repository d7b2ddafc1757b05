using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for gas valves.</summary>
	public interface IGasValve : IMachineObjectData
	{
	}
}
