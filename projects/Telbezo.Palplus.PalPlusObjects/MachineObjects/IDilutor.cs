using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for dilutors.</summary>
	public interface IDilutor : IMachineObjectData
	{
	}
}
