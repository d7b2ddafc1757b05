using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for drawers of a stack.</summary>
	public interface IDrawer : IMachineObjectData
	{
	}
}
