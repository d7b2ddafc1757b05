/*
 * Extends data-logger observation with a callback for machine object changes, tagged with the kind
 * of change.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    public interface IModuleChangesObservingScreen : IDataLoggerObservingScreen
    {
        void OnMachineObjectChanged(IMachineObjectData machineObject, MachineObjectChangedType changeType);
    }
}
