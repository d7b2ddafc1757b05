using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that publish data values, such as signals and heaters.</summary>
	public interface IDataPublisher : IMachineObjectData
	{
	}
}
