using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Component interface for objects that hold trays (tray holders, tray coolers, custom tray
	/// containers). Unlike the other capability interfaces its name has no leading "I"; it matches
	/// the capability name <see cref="Capabilities.TrayContainer"/>.
	/// </summary>
	public interface TrayContainer : IMachineObjectData
	{
	}
}
