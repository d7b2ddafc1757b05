// Stand-in for the data system's driver kit: the data system's side of IDDK, one per loaded driver.
using System;
using System.Collections.Generic;
using System.IO;

namespace Dionex.Chromeleon.DDK.Implementation
{
    /// <summary>
    /// The data system's kit for one driver. It creates the devices and data types the driver
    /// asks for, keeps the audit trail and tells the host when the driver asks to be
    /// disconnected. What it records is also written to <see cref="Log"/> when one is given.
    /// </summary>
    public class DriverKit : IDDK
    {
        private readonly object m_Lock = new object();
        private readonly List<Device> m_Devices = new List<Device>();
        private readonly List<AuditEntry> m_AuditTrail = new List<AuditEntry>();

        /// <param name="log">Where the kit writes what happens (audit entries, property changes, commands); null for nowhere.</param>
        public DriverKit(TextWriter log)
        {
            Log = log == null ? null : TextWriter.Synchronized(log);
        }

        public TextWriter Log { get; }

        /// <summary>The instruments of the driver's timebase by category; they make up <see cref="InstrumentMap"/>.</summary>
        public IDictionary<InstrumentID, string> Instruments { get; } = new Dictionary<InstrumentID, string>();

        /// <summary>The devices the driver created, in the order it created them.</summary>
        public IReadOnlyList<Device> Devices
        {
            get { lock (m_Lock) { return m_Devices.ToArray(); } }
        }

        /// <summary>The audit trail so far.</summary>
        public IReadOnlyList<AuditEntry> AuditTrail
        {
            get { lock (m_Lock) { return m_AuditTrail.ToArray(); } }
        }

        /// <summary>Raised when the driver asks to be disconnected (<see cref="Disconnect"/>).</summary>
        public event EventHandler DisconnectRequested;

        public IDevice CreateDevice(string name, string description)
        {
            var device = new Device(this, name, description);
            lock (m_Lock)
            {
                m_Devices.Add(device);
            }
            WriteLog(string.Format("[kit] device {0} created ({1})", name, description));
            return device;
        }

        public ITypeString CreateString(int maxLength)
        {
            return new TypeString(maxLength);
        }

        public ITypeInt CreateInt(int minimum, int maximum)
        {
            return new TypeInt(minimum, maximum);
        }

        public ITypeDouble CreateDouble(double minimum, double maximum, int digits)
        {
            return new TypeDouble(minimum, maximum, digits);
        }

        public void AuditMessage(AuditLevel level, string text)
        {
            Audit(level, null, text);
        }

        public void Disconnect()
        {
            WriteLog("[kit] the driver asks to be disconnected");
            DisconnectRequested?.Invoke(this, EventArgs.Empty);
        }

        public long? InstrumentMap
        {
            get
            {
                if (Instruments.Count == 0)
                {
                    return null;
                }

                long map = 0;
                foreach (InstrumentID id in Instruments.Keys)
                {
                    map |= (long)id;
                }
                return map;
            }
        }

        public string GetInstrumentName(InstrumentID instrumentID)
        {
            return Instruments[instrumentID];
        }

        internal void Audit(AuditLevel level, string source, string text)
        {
            var entry = new AuditEntry(level, source, text);
            lock (m_Lock)
            {
                m_AuditTrail.Add(entry);
            }
            WriteLog(entry.ToString());
        }

        internal void WriteLog(string line)
        {
            Log?.WriteLine(line);
        }
    }
}
