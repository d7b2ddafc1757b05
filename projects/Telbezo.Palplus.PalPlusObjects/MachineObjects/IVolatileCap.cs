using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for caps that are created and removed at run time.</summary>
	public interface IVolatileCap : IMachineObjectData
	{
	}
}
