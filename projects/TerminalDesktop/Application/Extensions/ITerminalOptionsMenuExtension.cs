/*
 * Machine-object extension for the options sub menu: GetUserAction builds the entry from a machine
 * object reference and an abstract screen model.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
	/// <summary>
	/// User action for the options sub menu
	/// </summary>
	public interface ITerminalOptionsMenuExtension : ITerminalMachineObjectExtension
    {
        IUserAction GetUserAction(
            MachineObjectReference machineObjectReference,
            AbstractScreenModel screenModel);
    }
}
