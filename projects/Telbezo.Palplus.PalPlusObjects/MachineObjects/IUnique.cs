using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects of which only one may exist.</summary>
	public interface IUnique : IMachineObjectData
	{
	}
}
