using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that move along an axis (drives, plungers, axis based modules).</summary>
	public interface IAxis : IMachineObjectData
	{
	}
}
