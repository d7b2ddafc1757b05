using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for devices whose configuration can be imported and exported.</summary>
	public interface IImportExportDeviceConfig : IMachineObjectData
	{
	}
}
