using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tray types.</summary>
	public interface ITrayType : IMachineObjectData
	{
	}
}
