using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that can be copied.</summary>
	public interface ICopyable : IMachineObjectData
	{
	}
}
