using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tools and adapters that carry a tool tip type.</summary>
	public interface IHasToolTipType : IMachineObjectData
	{
	}
}
