using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for liquid classes.</summary>
	public interface ILiquidClass : IMachineObjectData
	{
	}
}
