using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that are always present and cannot be removed.</summary>
	public interface IPermanent : IMachineObjectData
	{
	}
}
