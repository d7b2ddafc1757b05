using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that the system creates by itself, such as the needle guide types.</summary>
	public interface IAutomaticallyCreated : IMachineObjectData
	{
	}
}
