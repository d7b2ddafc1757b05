/*
 * Machine-object extension that names a utility activity and gets a callback with the machine
 * object reference and controller when that activity is selected.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    public interface ITerminalUtilityTaskOverride : ITerminalMachineObjectExtension
    {
        string UtilityActivityName { get; }
		void OnUtilityActivitySelected(MachineObjectReference machineObjectReference, ControllerBase controller);
    }
}
