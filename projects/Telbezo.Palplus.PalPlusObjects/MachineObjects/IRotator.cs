using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that rotate (agitators, stirrers, centrifuges).</summary>
	public interface IRotator : IMachineObjectData
	{
	}
}
