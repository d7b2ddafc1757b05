using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that can be created by the user.</summary>
	public interface ICreatable : IMachineObjectData
	{
	}
}
