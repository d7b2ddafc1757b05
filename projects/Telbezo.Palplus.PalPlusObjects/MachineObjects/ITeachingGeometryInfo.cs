using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for types that carry the geometry used for teaching.</summary>
	public interface ITeachingGeometryInfo : IMachineObjectData
	{
	}
}
