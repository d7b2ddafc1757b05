using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that consist of child objects.</summary>
	public interface IComposite : IMachineObjectData
	{
	}
}
