using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tools and adapters that can hold a clippable needle guide.</summary>
	public interface IClipHolder : IMachineObjectData
	{
	}
}
