using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tray slots.</summary>
	public interface ITraySlot : IMachineObjectData
	{
	}
}
