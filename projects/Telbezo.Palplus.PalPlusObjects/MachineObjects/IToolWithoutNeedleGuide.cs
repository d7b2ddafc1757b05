using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tools that have no needle guide.</summary>
	public interface IToolWithoutNeedleGuide : IMachineObjectData
	{
	}
}
