using System;
using System.Xml.Serialization;
using Brimerel.TriPlusII.DataObjects;

namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// A request of the configuration plug-in (send/receive) or of the data system (generic XML
    /// request) to the driver; Type is a CmdType value.
    /// </summary>
    [Serializable]
    [XmlRoot("SendReceiveCmd")]
    public class SendReceiveCmdValue : ValueObjectBase
    {
        /// <summary>
        /// The requests. The configuration plug-in names some of them by other names (aliases).
        /// </summary>
        public enum CmdType
        {
            /// <summary>Is the instrument of the configuration (Data) available? Answer "true"/"false".</summary>
            CHECK_AVAILABILITY,
            /// <summary>As CHECK_AVAILABILITY; answer "result;information;".</summary>
            CHECK_AVAILABILITY_TRIPLUS_RSH,
            /// <summary>The ConfigurationSettingsValue for the configuration in Data (vial range).</summary>
            GET_INSTRUMENT_SETTING,
            /// <summary>Connects to the instrument of the configuration in Data; answer "true"/"false".</summary>
            CONNECT_TO_INSTRUMENT,
            /// <summary>Stops the services started for requests before the driver was initialized.</summary>
            CLEANUP_SERVICES,
            /// <summary>The module configuration of the instrument.</summary>
            GET_BASE_COFIG,
            /// <summary>Sets the module configuration of the instrument (Data).</summary>
            SET_BASE_CONFIG,
            /// <summary>The name of the computer the driver runs on.</summary>
            GET_HOST_NAME,
            /// <summary>Disconnects and exits the driver.</summary>
            DISCONNECT,
            /// <summary>Writes Command, Data and the parameters in DataByte to the audit trail.</summary>
            AUDIT_TRAIL_MESSAGES,
            /// <summary>The configuration was saved; the driver needs to do nothing.</summary>
            Save,
            /// <summary>Same value as DISCONNECT.</summary>
            Disconnect = DISCONNECT,
            /// <summary>Same value as CHECK_AVAILABILITY_TRIPLUS_RSH.</summary>
            CheckAvailibility = CHECK_AVAILABILITY_TRIPLUS_RSH,
            /// <summary>Same value as GET_INSTRUMENT_SETTING.</summary>
            GetInstSettings = GET_INSTRUMENT_SETTING,
            /// <summary>Same value as CONNECT_TO_INSTRUMENT: the driver's virtual instrument server is connected.</summary>
            GetVirtualInstrumentServerName = CONNECT_TO_INSTRUMENT,
            /// <summary>Same value as GET_HOST_NAME: the server of the driver's services.</summary>
            GetServerName = GET_HOST_NAME
        }

        /// <summary>
        /// The request (a CmdType value).
        /// </summary>
        public int Type = 0;

        /// <summary>
        /// The request's data, e.g. a serialized configuration.
        /// </summary>
        public string Data = "";

        /// <summary>
        /// The request's command text (audit trail messages).
        /// </summary>
        public string Command = "";

        /// <summary>
        /// Binary data of the request, e.g. serialized command parameters.
        /// </summary>
        public byte[] DataByte = null;
    }
}
