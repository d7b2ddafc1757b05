using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that the arm must avoid.</summary>
	public interface IObstacle : IMachineObjectData
	{
	}
}
