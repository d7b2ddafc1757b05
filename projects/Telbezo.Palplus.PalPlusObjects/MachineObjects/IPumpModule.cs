using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for pump modules.</summary>
	public interface IPumpModule : IMachineObjectData
	{
	}
}
