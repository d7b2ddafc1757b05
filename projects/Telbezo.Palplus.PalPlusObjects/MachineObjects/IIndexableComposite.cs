using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for composites whose children are addressed by index, such as wash stations.</summary>
	public interface IIndexableComposite : IMachineObjectData
	{
	}
}
