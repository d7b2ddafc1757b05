using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for teach targets whose teaching position depends on the needle guide.</summary>
	public interface INeedleGuideDependentTeachTarget : IMachineObjectData
	{
	}
}
