using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tools that can be purged.</summary>
	public interface IPurgeable : IMachineObjectData
	{
	}
}
