using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for cap property sets (screw caps, generic caps).</summary>
	public interface ICapProperties : IMachineObjectData
	{
	}
}
