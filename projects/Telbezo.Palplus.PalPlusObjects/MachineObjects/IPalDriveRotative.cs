using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for rotative PAL drives.</summary>
	public interface IPalDriveRotative : IMachineObjectData
	{
	}
}
