using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for rack types.</summary>
	public interface IRackType : IMachineObjectData
	{
	}
}
