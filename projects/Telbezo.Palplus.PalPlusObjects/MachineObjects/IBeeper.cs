using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that can sound a beep, such as the I/O board and the bus master.</summary>
	public interface IBeeper : IMachineObjectData
	{
	}
}
