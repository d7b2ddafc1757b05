/*
 * Builds a status snapshot of one instrument for callers of the status contract, reading fresh
 * values from the shared instrument manager on every call.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Utilities;
using System.Timers;
using Brimerel.TriPlusII.Instrument;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// Single instance mode means this one object, holding one manager, answers every caller.
    /// </summary>
    [ServiceBehavior(Namespace = "Brimerel.TriPlusII.Services", InstanceContextMode = InstanceContextMode.Single)]    
    public class TriPlusIIStatusService : ITriPlusIIStatusService
    {
        private TriPlusIIInstrumentManager m_instrument;

        public TriPlusIIStatusService(TriPlusIIInstrumentManager instrument)
        {
            m_instrument = instrument;
        }

        TriPlusIIStatusData ITriPlusIIStatusService.GetStatus()
        {
            TriPlusIIStatusData status = new TriPlusIIStatusData();

            // From InstanceID 2 on, the instance number is appended: InstanceID 3 gives the device
            // name followed by " (3)", while lower values show the bare name.
            if(m_instrument.AppEnvironment.InstanceID >= 2)
            {
                status.DeviceName = GenericUtilities.GetDeviceName(m_instrument.TriPlusType) + " (" + m_instrument.AppEnvironment.InstanceID.ToString() + ")";
            }
            else
            {
                status.DeviceName = GenericUtilities.GetDeviceName(m_instrument.TriPlusType);
            }

            status.FirmwareVersion = m_instrument.TriPlusIIVirInstData.Version.FWVersion;
            status.HardwareVersion = m_instrument.TriPlusIIVirInstData.Version.HWVersion;

            status.StatusMessage = m_instrument.TriPlusIIVirInstData.StatusMessage;
            status.LastError = m_instrument.TriPlusIIVirInstData.SampleInfo.LastRunError;
            // IsAlive is read from the manager at call time; nothing is cached between calls.
            status.IsAlive = m_instrument.IsAlive;
            return status;
        }      
    }
}
