using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that can carry a cap, such as vials and liners.</summary>
	public interface ICapContainer : IMachineObjectData
	{
	}
}
