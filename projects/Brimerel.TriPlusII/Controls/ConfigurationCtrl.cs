using System;
using System.Windows.Forms;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Utilities;
using System.Text.RegularExpressions;

namespace Brimerel.TriPlusII.Controls
{
    /// <summary>user control to configure TriPlusII</summary>
    public partial class ConfigurationCtrl
        : UserControl
    {
        #region Private fields

        /// <summary>configuration data shown in this control</summary>
        private TriPlusIIConfigurationData m_dataInfo = new TriPlusIIConfigurationData();

        /// <summary>whether the device name section is shown</summary>
        private bool m_IsShowDeviceName = false;

        #endregion

        #region Constructor

        /// <summary>initialize a new instance of the <see cref="ConfigurationCtrl"/> class</summary>
        public ConfigurationCtrl()
        {
            // Any exception during construction is only logged, so the control is still created; a
            // failure part-way skips the remaining steps, such as filling the combo boxes or
            // hiding the device name row.
            try
            {
                InitializeComponent();
                // The rows' styles belong to the table's layout resources, which Mono does not apply
                // (LayoutSettings): each row gets the height of its group box.
                for (int row = tableLayoutPanel1.RowStyles.Count; row < tableLayoutPanel1.RowCount; row++)
                    tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, tableLayoutPanel1.GetControlFromPosition(0, row).Height));
                // This must follow InitializeComponent: the minimum scroll size below is taken
                // from the panel size applied from resources, so shrinking the control below that
                // size shows scroll bars.
                tableLayoutPanel1.AutoScroll = true;
                // set AutoScrollMinSize (see https://support.microsoft.com/kb/160322/en-us)
                tableLayoutPanel1.AutoScrollMinSize = tableLayoutPanel1.Size;
                // The combo boxes must be filled before any SetData call, because SetData selects
                // items by their display string.
                Init();
                // The device name section starts hidden, which also keeps ValidateData from
                // checking the name until ShowDeviceName(true) is called.
                m_IsShowDeviceName = false;
                ShowDeviceName(m_IsShowDeviceName);

            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        #endregion

        #region Public properties

        /// <summary>Gets or sets data object.</summary>
        /// <value>Current <see cref="TriPlusIIConfigurationData"/> object</value>
        public object DataInfo
        {
            // Reading the value first copies the current control contents into the stored object,
            // so callers get the same instance that was set, now updated.
            get
            {
                if (m_dataInfo != null)
                {
                    GetData();
                    return m_dataInfo;
                }
                return null;
            }
            set
            {
                // A value of any other type becomes null; the controls keep their previous
                // contents and the getter then returns null.
                m_dataInfo = value as TriPlusIIConfigurationData;
                if (m_dataInfo != null)
                {
                    SetData();
                }
            }
        }

        /// <summary> check all parameters' value are valid or not</summary>
        /// <returns>parameters are valid or not</returns>
        public bool ValidateData()
        {
            bool result = true;
            try
            {
                if (m_dataInfo != null)
                {
                    GetData();
                }

                // The name is checked only while its section is shown; a hidden name is still
                // copied into DeviceName by GetData.
                if (m_IsShowDeviceName)
                {
                    string str;
                    if (!ValidateDeviceName(this.textBoxDeviceName.Text, out str))
                    {
                        MessageBox.Show(this, str, GenericUtilities.GetDeviceName(this.m_dataInfo.TriPlusType), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and the result keeps whatever value it had when the
                // exception was thrown.
                LogUtility.LogError(ex);
            }
            return result;
        }

        /// <summary>Shows the ExtractInjectionVolumeFromMethod Button or not</summary>
        /// <param name="value">Specify whether to show <paramref name="value"/> button.</param>
        public void ShowExtractInjectionButton(bool value)
        {
            this.checkBoxIsExtractInjectionVolumeFromMethod.Visible = value;
        }


        /// <summary>Shows the DeviceName Button or not</summary>
        /// <param name="value">Specify whether to show <paramref name="value"/> group box.</param>
        public void ShowDeviceName(bool value)
        {
            // The flag is stored before the row changes so that ValidateData follows what is
            // visible. Row 0 holds the device name group box, and a height of 0 hides it without
            // removing it.
            m_IsShowDeviceName = value;
            if(value)
                this.tableLayoutPanel1.RowStyles[0].Height = 58;
            else
                this.tableLayoutPanel1.RowStyles[0].Height = 0;  
        }

        #endregion

        #region Private Methods

        /// <summary>initialize the user control</summary>
        private void Init()
        {
            try
            {
                // Normal is the only instrument mode offered. The display strings come from
                // EnumToString so that GetData can turn them back with StringToEnum.
                comboBoxInstrumentMode.Items.Add(EnumToStringUtility.EnumToString(eInstrumentMode.Normal));
                comboBoxInstrumentMode.SelectedIndex = 0;

                // Item order sets the default: index 0, ShowMessageToUser, is selected until
                // SetData chooses another.
                comboBoxErrorMode.Items.Add(EnumToStringUtility.EnumToString(eErrorHandleMode.ShowMessageToUser));
                comboBoxErrorMode.Items.Add(EnumToStringUtility.EnumToString(eErrorHandleMode.ReturnError));
                comboBoxErrorMode.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>get data from controls and fill in member object</summary>
        private void GetData()
        {
            try
            {
                m_dataInfo.IPAddressString = ipAddressControl.IPAddress.ToString();

                // When no item is selected, the mode already in the data object is left unchanged.
                if (!string.IsNullOrEmpty(comboBoxInstrumentMode.Text))
                    m_dataInfo.InstrumentMode = EnumToStringUtility.StringToEnum<eInstrumentMode>(comboBoxInstrumentMode.Text);
                if (!string.IsNullOrEmpty(comboBoxErrorMode.Text))
                    m_dataInfo.ErrorHandleMode = EnumToStringUtility.StringToEnum<eErrorHandleMode>(comboBoxErrorMode.Text);
                m_dataInfo.IsDisableHandheldControl = checkBoxIsDisableHandheldControl.Checked;
                m_dataInfo.IsExtractInjectionVolumeFromMethod = checkBoxIsExtractInjectionVolumeFromMethod.Checked;
                m_dataInfo.IsReadBarcode = checkBoxIsReadBarcode.Checked;
                m_dataInfo.DeviceName = textBoxDeviceName.Text;

            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>set content of controls</summary>
        private void SetData()
        {
            try
            {
                // With an empty address string, the control keeps its current address, which at
                // first is the default from resources.
                if (!string.IsNullOrEmpty(m_dataInfo.IPAddressString))
                    ipAddressControl.IPAddress = m_dataInfo.IPAddress;
                // This relies on the enum string matching one of the entries added in Init.
                comboBoxInstrumentMode.SelectedItem = EnumToStringUtility.EnumToString(m_dataInfo.InstrumentMode);
                comboBoxErrorMode.SelectedItem = EnumToStringUtility.EnumToString(m_dataInfo.ErrorHandleMode);

                checkBoxIsDisableHandheldControl.Checked = m_dataInfo.IsDisableHandheldControl;
                checkBoxIsExtractInjectionVolumeFromMethod.Checked = m_dataInfo.IsExtractInjectionVolumeFromMethod;
                checkBoxIsReadBarcode.Checked = m_dataInfo.IsReadBarcode;

                textBoxDeviceName.Text = m_dataInfo.DeviceName;

            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>Checks the Device Name string read from textbox.</summary>
        /// <param name="deviceName">Name string read from textbox.</param>
        /// <param name="errorString">Error string.</param>
        /// <returns>True whether the deviceName is valid; false - otherwise</returns>
        private bool ValidateDeviceName(string deviceName, out string errorString)
        {
            errorString = string.Empty;
            if (deviceName.Length == 0)
            {
                errorString = ResourceUtility.GetString("ConfigurationCtrl_DeviceNameEmpty");
                return false;
            }

            // The pattern matches a leading digit or any character other than ASCII letters,
            // digits, '_' or '%'. For example, "1Sampler" and "Sampler-A" are rejected and
            // "Sampler_1" passes.
            Regex pattern = new Regex(@"^\d|[^a-zA-Z0-9_%]");
            if (pattern.Match(deviceName).Success)
            {
                errorString = ResourceUtility.GetString("ConfigurationCtrl_DeviceNameInvalid");
                return false;
            }

            //Allowed length of device name is at most 24.
            if (deviceName.Length > 24)
            {
                errorString = ResourceUtility.GetString("ConfigurationCtrl_DeviceNameTooLong");
                return false;
            }

            return true;
        }

        /// <summary>Gets the help topic id from focus control.</summary>
        /// <returns>help topic id of the section that holds the focused control</returns>
        public HelpTopicIDs GetHelpTopicIdFromFocusedControl()
        {
            // Later checks override earlier ones. Focus anywhere else, the device name box
            // included, gives Empty.
            HelpTopicIDs helpTopicId = HelpTopicIDs.Empty;

            if ( ipAddressControl.ContainsFocus )
            {
                helpTopicId = HelpTopicIDs.ConnectionSection;
            }
            if (checkBoxIsReadBarcode.ContainsFocus ||
                checkBoxIsExtractInjectionVolumeFromMethod.ContainsFocus ||
                checkBoxIsDisableHandheldControl.ContainsFocus ||
                comboBoxInstrumentMode.ContainsFocus)
            {
                helpTopicId = HelpTopicIDs.ModeSection;
            }
            if ( comboBoxErrorMode.ContainsFocus )
            {
                helpTopicId = HelpTopicIDs.ErrorHandlingSection;
            }

            return helpTopicId;
        }
        #endregion Private Methods
    }
}
