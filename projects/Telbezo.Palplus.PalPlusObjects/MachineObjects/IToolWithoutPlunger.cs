using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tools that have no plunger.</summary>
	public interface IToolWithoutPlunger : IMachineObjectData
	{
	}
}
