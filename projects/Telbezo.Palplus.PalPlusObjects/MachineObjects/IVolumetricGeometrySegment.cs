using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for segments of a volumetric geometry.</summary>
	public interface IVolumetricGeometrySegment : IMachineObjectData
	{
	}
}
