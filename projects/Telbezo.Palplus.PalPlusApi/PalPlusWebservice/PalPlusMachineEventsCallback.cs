/*
 * Declares the client callback of the event channel; OnMachineEvent is one-way, so the machine
 * sends each event without waiting for a reply or fault.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The callback of the event channel.
    /// </summary>
    public interface PalPlusMachineEventsCallback
    {
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://telbezo.ch/pal3/api/v1/OnMachineEvent")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void OnMachineEvent(Telbezo.Palplus.PalPlusApi.Routing.EventMessageType machineEvent);
    }
}
