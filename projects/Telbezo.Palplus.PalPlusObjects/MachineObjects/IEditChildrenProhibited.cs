using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects whose children must not be edited.</summary>
	public interface IEditChildrenProhibited : IMachineObjectData
	{
	}
}
