using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for masters of the PAL bus.</summary>
	public interface IPalBusMaster : IMachineObjectData
	{
	}
}
