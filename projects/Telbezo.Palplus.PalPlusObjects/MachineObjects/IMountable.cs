using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tools that can be mounted on an arm.</summary>
	public interface IMountable : IMachineObjectData
	{
	}
}
