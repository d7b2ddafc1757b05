using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for types from which template based machine objects are made.</summary>
	public interface ITemplateBasedMachineObjectType : IMachineObjectData
	{
	}
}
