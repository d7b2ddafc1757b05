using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for liners.</summary>
	public interface ILiner : IMachineObjectData
	{
	}
}
