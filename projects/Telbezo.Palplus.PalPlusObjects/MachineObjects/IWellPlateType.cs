using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for well plate types.</summary>
	public interface IWellPlateType : IMachineObjectData
	{
	}
}
