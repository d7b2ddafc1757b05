using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for slots of a park station that can hold a tool.</summary>
	public interface IParkSlot : IMachineObjectData
	{
	}
}
