using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for tool tip types, such as the needle guide types.</summary>
	public interface IToolTipType : IMachineObjectData
	{
	}
}
