using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for cartridges.</summary>
	public interface ICartridge : IMachineObjectData
	{
	}
}
