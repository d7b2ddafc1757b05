/*
 * Callback contract for machine object changes. Observers are passed to
 * IMachineLayerAccess.RegisterMachineObjectObserver and UnregisterMachineObjectObserver, and
 * Update receives the changed object and the kind of change.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    public interface IMachineObjectObserver
    {
        void Update(IMachineObjectData machineObject, MachineObjectChangedType changedType);
    }
}
