using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for signals whose parameter set can be changed.</summary>
	public interface IChangeableParamSet : IMachineObjectData
	{
	}
}
