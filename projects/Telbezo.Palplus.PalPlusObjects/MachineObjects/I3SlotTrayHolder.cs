using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tray holders with three tray slots (tray holders, tray coolers and plate holders).</summary>
	public interface I3SlotTrayHolder : IMachineObjectData
	{
	}
}
