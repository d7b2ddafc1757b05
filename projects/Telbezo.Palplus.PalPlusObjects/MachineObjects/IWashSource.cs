using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for sources of wash solvent.</summary>
	public interface IWashSource : IMachineObjectData
	{
	}
}
