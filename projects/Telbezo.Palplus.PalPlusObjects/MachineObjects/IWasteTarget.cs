using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for targets for waste.</summary>
	public interface IWasteTarget : IMachineObjectData
	{
	}
}
