using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tray slot types.</summary>
	public interface ITraySlotType : IMachineObjectData
	{
	}
}
