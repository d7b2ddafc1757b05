using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for types of rack items.</summary>
	public interface IRackItemType : IMachineObjectData
	{
	}
}
