using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for PAL drives.</summary>
	public interface IPalDrive : IMachineObjectData
	{
	}
}
