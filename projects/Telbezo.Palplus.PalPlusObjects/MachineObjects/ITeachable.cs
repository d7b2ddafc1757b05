using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects whose positions can be taught.</summary>
	public interface ITeachable : IMachineObjectData
	{
	}
}
