using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that sit on the PAL bus.</summary>
	public interface IPalBusObject : IMachineObjectData
	{
	}
}
