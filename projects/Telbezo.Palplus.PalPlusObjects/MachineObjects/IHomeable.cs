using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that can move to a home position.</summary>
	public interface IHomeable : IMachineObjectData
	{
	}
}
