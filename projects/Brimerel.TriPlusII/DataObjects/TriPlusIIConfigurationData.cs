/*
 * Holds the instrument connection settings as serializable fields, starts each new instance from
 * built-in defaults, and turns the settings into display text. GetText lists five settings as
 * padded label/value lines. GetAuditLines compares the settings with an earlier copy and produces
 * one localized "changed from/to" line per differing setting. The IP address is stored as a string
 * for serialization, and the IPAddress property parses or formats it on demand.
 */
namespace Brimerel.TriPlusII.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Brimerel.TriPlusII.Utilities;

    [Serializable]
    [DataContract]
    public class TriPlusIIConfigurationData : ValueObjectBase, ICloneable
    {
        #region Parameter list

        [DataMember]
        public int TCPPort;

        [DataMember]
        public int ConnectionTimeout;

        [DataMember]
        public eInstrumentMode InstrumentMode;

        [DataMember]
        public eErrorHandleMode ErrorHandleMode;

        [DataMember]
        public bool IsDisableHandheldControl;

        [DataMember]
        public bool IsExtractInjectionVolumeFromMethod;

        [DataMember]
        public bool IsReadBarcode;

        [DataMember]
        public string IPAddressString;

        [DataMember]
        public string DeviceName;
        #endregion

        #region Constants

        /// <summary>
        /// Default values that SetDefault copies into each field.
        /// </summary>
        public const int TCPPort_Default = 64000;
        public const int ConnectionTimeout_Default = 500;
        public const eInstrumentMode InstrumentMode_Default = eInstrumentMode.Main;
        public const eErrorHandleMode ErrorHandleMode_Default = eErrorHandleMode.Stop;
        public const bool IsDisableHandheldControl_Default = false;
        public const bool IsExtractInjectionVolumeFromMethod_Default = false;
        public const bool IsReadBarcode_Default = true;
        public const string DeviceName_Default = "LC_TriPlusRSH_Autosampler";
        public const int TriPlusType_Default = 0;

        #endregion Constants

        #region Properties

        /// <summary>
        /// XmlIgnore keeps the parsed address out of XML output. The getter parses IPAddressString
        /// on every call, so a null string throws ArgumentNullException and a malformed one throws
        /// FormatException; setting null throws NullReferenceException.
        /// </summary>
        [XmlIgnore]
        public IPAddress IPAddress
        {
            get
            {
                return IPAddress.Parse(this.IPAddressString);
            }
            set
            {
                this.IPAddressString = value.ToString();
            }
        }

        #endregion

        #region construction

        /// <summary>
        /// Applies SetDefault through Init, so an instance built with new never starts with a zero
        /// port or null strings.
        /// </summary>
        public TriPlusIIConfigurationData()
        {
            this.Init();
        }

        #endregion construction

        #region Methods

        /// <summary>
        /// The initializer runs before the constructor body, and SetDefault then assigns the same
        /// default again.
        /// </summary>
        [DataMember]
        public int TriPlusType = TriPlusType_Default;
        public static IPAddress IPAddress_Default()
        {
            return IPAddress.Parse("10.41.43.177");
        }

        /// <summary>
        /// Only instrument mode, handheld control, barcode reading, network address and error mode
        /// are listed. Port, timeout, device name, the extract flag and the type are left out.
        /// </summary>
        public IList<string> GetText()
        {
            List<string> list = new List<string>();
            this.AddSubItem(list, ResourceUtility.GetString("ConfigParameter_InstrumentConnection"), EnumToStringUtility.EnumToString(InstrumentMode));
            this.AddSubItem(list, ResourceUtility.GetString("ConfigParameter_HandheldControl"), this.IsDisableHandheldControl ? ResourceUtility.GetString("ConfigParameter_Disabled") : ResourceUtility.GetString("ConfigParameter_Enabled"));
            this.AddSubItem(list, ResourceUtility.GetString("ConfigParameter_ReadBarcode"), this.IsReadBarcode ? ResourceUtility.GetString("Method_Parameter_Yes") : ResourceUtility.GetString("Method_Parameter_No"));
            this.AddSubItem(list, ResourceUtility.GetString("ConfigParameter_NetworkIP"), this.IPAddressString);
            this.AddSubItem(list, ResourceUtility.GetString("ConfigParameter_ErrorMode"), EnumToStringUtility.EnumToString(ErrorHandleMode));
            return list;
        }

        /// <summary>
        /// Text for both states of each flag is built before the comparison, but a line is added
        /// only when the values differ. The address is compared as an ordinal string, so the same
        /// address written differently counts as a change. Port, timeout, device name, the extract
        /// flag and the type are not audited.
        /// </summary>
        public IList<string> GetAuditLines(TriPlusIIConfigurationData originalConfigurationData)
        {
            List<string> list = new List<string>();
            if (this.InstrumentMode != originalConfigurationData.InstrumentMode)
            {
                list.Add(ResourceUtility.GetString("ConfigParameter_InstrumentConnection") + string.Format(ResourceUtility.GetString("ConfigParameter_ChangedFromTo"), EnumToStringUtility.EnumToString(originalConfigurationData.InstrumentMode), EnumToStringUtility.EnumToString(InstrumentMode)));
            }

            string beforeBol = originalConfigurationData.IsDisableHandheldControl ? ResourceUtility.GetString("ConfigParameter_Disabled") : ResourceUtility.GetString("ConfigParameter_Enabled");
            string afterBol = this.IsDisableHandheldControl ? ResourceUtility.GetString("ConfigParameter_Disabled") : ResourceUtility.GetString("ConfigParameter_Enabled");
            if (this.IsDisableHandheldControl != originalConfigurationData.IsDisableHandheldControl)
            {
                list.Add(ResourceUtility.GetString("ConfigParameter_HandheldControl") + string.Format(ResourceUtility.GetString("ConfigParameter_ChangedFromTo"), beforeBol, afterBol));
            }

            beforeBol = originalConfigurationData.IsReadBarcode ? ResourceUtility.GetString("Method_Parameter_Yes") : ResourceUtility.GetString("Method_Parameter_No");
            afterBol = this.IsReadBarcode ? ResourceUtility.GetString("Method_Parameter_Yes") : ResourceUtility.GetString("Method_Parameter_No");
            if (this.IsReadBarcode != originalConfigurationData.IsReadBarcode)
            {
                list.Add(ResourceUtility.GetString("ConfigParameter_ReadBarcode") + string.Format(ResourceUtility.GetString("ConfigParameter_ChangedFromTo"), beforeBol, afterBol));
            }

            if (this.IPAddressString != originalConfigurationData.IPAddressString)
            {
                list.Add(ResourceUtility.GetString("ConfigParameter_NetworkIP") + string.Format(ResourceUtility.GetString("ConfigParameter_ChangedFromTo"), originalConfigurationData.IPAddressString, this.IPAddressString));
            }

            if (this.ErrorHandleMode != originalConfigurationData.ErrorHandleMode)
            {
                list.Add(ResourceUtility.GetString("ConfigParameter_ErrorMode") + string.Format(ResourceUtility.GetString("ConfigParameter_ChangedFromTo"), EnumToStringUtility.EnumToString(originalConfigurationData.ErrorHandleMode), EnumToStringUtility.EnumToString(ErrorHandleMode)));
            }

            return list;
        }

        /// <summary>
        /// Resets every field to its default, including the address through the IPAddress setter.
        /// </summary>
        internal void SetDefault()
        {
            this.IPAddress = IPAddress_Default();
            this.TCPPort = TCPPort_Default;							  
            this.ConnectionTimeout = ConnectionTimeout_Default;
            this.InstrumentMode = InstrumentMode_Default;
            this.ErrorHandleMode = ErrorHandleMode_Default;
            this.IsDisableHandheldControl = IsDisableHandheldControl_Default;
            this.IsExtractInjectionVolumeFromMethod = IsExtractInjectionVolumeFromMethod_Default;
            this.IsReadBarcode = IsReadBarcode_Default;
            this.DeviceName = DeviceName_Default;
            this.TriPlusType = TriPlusType_Default;
        }

        #endregion Methods

        #region Help methodes
        private void Init()
        {
            this.SetDefault();
        }

        /// <summary>
        /// Indents by three spaces, appends the label and a colon, pads with spaces up to column
        /// 42, and then appends the value. A 10-character label gives 14 characters, so 28 spaces
        /// follow. Labels of 39 or more characters get no padding. An empty value leaves only the
        /// indent and the label, with no colon.
        /// </summary>
        private void AddSubItem(IList<string> list, string label, string value)
        {
            string text = "   ";
            text += label;
            if (!string.IsNullOrEmpty(value))
            {
                text += ":";
                if (text.Length < 42)
                {
                    text += new string(' ', 42 - text.Length);
                }
                text += value;
            }
            list.Add(text);
        }

        #endregion Help methodes

        #region ICloneable

        /// <summary>
        /// Delegates to the shared cloning helper and returns the copy typed as object.
        /// </summary>
        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion ICloneable
    }
}
