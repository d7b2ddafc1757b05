using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for vial or liner caps.</summary>
	public interface ICap : IMachineObjectData
	{
	}
}
