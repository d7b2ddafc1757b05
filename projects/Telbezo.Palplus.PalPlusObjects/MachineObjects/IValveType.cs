using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for valve types.</summary>
	public interface IValveType : IMachineObjectData
	{
	}
}
