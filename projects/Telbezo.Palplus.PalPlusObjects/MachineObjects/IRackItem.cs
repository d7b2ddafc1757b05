using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for items that sit in a rack (vials, liners, cartridges, tips).</summary>
	public interface IRackItem : IMachineObjectData
	{
	}
}
