using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for large volume solvent stations.</summary>
	public interface ILargeVolumeSolventStation : IMachineObjectData
	{
	}
}
