using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects provided by a plug-in.</summary>
	public interface IPlugInObject : IMachineObjectData
	{
	}
}
