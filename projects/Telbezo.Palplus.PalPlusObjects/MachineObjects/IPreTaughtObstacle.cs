using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for obstacles whose positions are taught in advance.</summary>
	public interface IPreTaughtObstacle : IMachineObjectData
	{
	}
}
