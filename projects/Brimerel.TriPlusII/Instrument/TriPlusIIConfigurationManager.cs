/*
 * Keeps the TriPlus II connection and behaviour settings in the Windows registry under the key
 * path returned by SettingsKey. Load copies each named value into m_dataInfo and uses a default
 * when a value is missing. Save writes the same names back, so the two methods must stay in step
 * name for name and type for type. Exchanging configuration with the instrument does nothing and
 * reports success.
 */
using Brimerel.TriPlusII.Utilities;
using Microsoft.Win32;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Instrument
{
    public class TriPlusIIConfigurationManager : ConfigurationManager<TriPlusIIConfigurationData>
    {
        #region properties
        /// <summary>
        /// The getter reads from m_dataInfo when it exists and from the local field otherwise. The
        /// setter always stores the field and also updates m_dataInfo when it is present.
        /// </summary>
        public int TriPlusType
        {
            get
            {
                return null != m_dataInfo ? m_dataInfo.TriPlusType : m_TriPlusType;
            }

            set
            {
                m_TriPlusType = value;
                if (null != m_dataInfo)
                {
                    m_dataInfo.TriPlusType = value;
                }
            }
        }
        #endregion

        #region fields
        private const string IPAddress_Name = "IPAddress";
        private const string TCPPort_Name = "TCPPort";
        private const string ConnectionTimeout_Name = "ConnectionTimeout";        
        private const string InstrumentMode_Name = "InstrumentMode";
        private const string ErrorHandleMode_Name = "ErrorHandleMode";
        private const string IsDisableHandheldControl_Name = "IsDisableHandheldControl";
        private const string IsExtractInjectionVolumeFromMethod_Name = "IsExtractInjectionVolumeFromMethod";
        private const string IsReadBarcode_Name = "IsReadBarcode";
        private const string TriPlusType_Name = "TriPlusType";

        private int m_TriPlusType = 0;

        public string SettingsKey_Name = @"Software\Daltelix\Xcalibur\Devices\TriPlusII\Settings";
        #endregion

        #region constructors
        public TriPlusIIConfigurationManager(bool load) : base(load) { }
        /// <summary>
        /// Passes false to the base constructor, while the other overload forwards the caller's
        /// value.
        /// </summary>
        public TriPlusIIConfigurationManager() : base(false) { }
        #endregion

        #region methods
        /// <summary>
        /// Both instrument transfers do nothing and return true.
        /// </summary>
        public override bool SendConfigToInstrument()
        {
            return true;
        }
        public override bool GetConfigFromInstrument()
        {
            return true;
        }
        protected override void Load(RegistryKey key)
        {
            m_dataInfo.IPAddressString = (string)key.GetValue(IPAddress_Name, TriPlusIIConfigurationData.IPAddress_Default().ToString());
            // Numbers are read back with an int cast. This relies on Save having stored them as
            // integers, which RegistryKey.SetValue does for int values.
            m_dataInfo.TCPPort = (int)key.GetValue(TCPPort_Name, TriPlusIIConfigurationData.TCPPort_Default);
            m_dataInfo.ConnectionTimeout = (int)key.GetValue(ConnectionTimeout_Name, TriPlusIIConfigurationData.ConnectionTimeout_Default);
            // Enums are kept as their member names, so the default is a member name and the stored
            // text is parsed back.
            m_dataInfo.InstrumentMode = GenericUtilities.EnumParse<eInstrumentMode>((string)key.GetValue(InstrumentMode_Name, eInstrumentMode.UsingSequence.ToString()));
            m_dataInfo.ErrorHandleMode = GenericUtilities.EnumParse<eErrorHandleMode>((string)key.GetValue(ErrorHandleMode_Name, eErrorHandleMode.RequireUserTask.ToString()));
            // Flags are kept as the text from bool.ToString, "True" or "False", which bool.Parse
            // accepts. Any other text makes bool.Parse throw.
            m_dataInfo.IsDisableHandheldControl = bool.Parse((string)key.GetValue(IsDisableHandheldControl_Name, false.ToString()));
            m_dataInfo.IsExtractInjectionVolumeFromMethod = bool.Parse((string)key.GetValue(IsExtractInjectionVolumeFromMethod_Name, false.ToString()));
            // Unlike the other flags, barcode reading defaults to true.
            m_dataInfo.IsReadBarcode = bool.Parse((string)key.GetValue(IsReadBarcode_Name, true.ToString()));
            m_dataInfo.TriPlusType = (int)key.GetValue(TriPlusType_Name, TriPlusIIConfigurationData.TriPlusType_Default);
        }
        protected override void Save(RegistryKey key)
        {
            key.SetValue(IPAddress_Name, m_dataInfo.IPAddressString);
            key.SetValue(TCPPort_Name, m_dataInfo.TCPPort);
            key.SetValue(ConnectionTimeout_Name, m_dataInfo.ConnectionTimeout);            
            // SetValue stores these enum and bool values as their ToString text, which is the form
            // Load parses back.
            key.SetValue(InstrumentMode_Name, m_dataInfo.InstrumentMode);
            key.SetValue(ErrorHandleMode_Name, m_dataInfo.ErrorHandleMode);
            key.SetValue(IsDisableHandheldControl_Name, m_dataInfo.IsDisableHandheldControl);
            key.SetValue(IsExtractInjectionVolumeFromMethod_Name, m_dataInfo.IsExtractInjectionVolumeFromMethod);
            key.SetValue(IsReadBarcode_Name, m_dataInfo.IsReadBarcode);
            key.SetValue(TriPlusType_Name, m_dataInfo.TriPlusType);
        }
        /// <summary>
        /// Gives the base class the subkey path. SettingsKey_Name is a public field, so this
        /// returns whatever value it holds at the time of the call.
        /// </summary>
        protected override string SettingsKey()
        {
            return SettingsKey_Name;
        }
        #endregion
    }
}
