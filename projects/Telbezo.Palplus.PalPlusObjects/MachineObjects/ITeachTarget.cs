using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that the arm can be taught to.</summary>
	public interface ITeachTarget : IMachineObjectData
	{
	}
}
