using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for volumetric geometries.</summary>
	public interface IVolumetricGeometry : IMachineObjectData
	{
	}
}
