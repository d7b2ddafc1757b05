using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that provide their own name.</summary>
	public interface ISelfNameProvider : IMachineObjectData
	{
	}
}
