using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that create volatile caps, such as vials and liners.</summary>
	public interface IVolatileCapFactory : IMachineObjectData
	{
	}
}
