/*
 * Acts as the Chromeleon configuration plugin for an autosampler. The host passes in the
 * Configuration XML. The setter reads from it a ConfigurationValue plus the nested DataInfo and
 * ConfigurationSettings objects of the first device, and caches the XmlNodes for those parameters.
 * The getter writes the current objects back into the cached nodes and returns the Configuration
 * element. The configuration dialog edits DataInfo, and the dialog's availability-check and
 * virtual-terminal events are answered through the host's IConfigSendReceive channel. The cached
 * nodes are assigned only by the setter, so the getter needs a prior set.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Dionex.Chromeleon.DDK;
using Brimerel.TriPlusII.DataObjects;
using TriPlusII.CmDDK.Common;
using Brimerel.TriPlusII.Views;
using System.IO;
using System.Reflection;
using Brimerel.TriPlusII.CmDDK.Properties;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.Definitions;
using System.Diagnostics;


namespace Brimerel.TriPlusII.CmDDK
{
    [DriverID("Brimerel.LC.TriPlusRSH")]
    [CustomIcon("TriPlusII.bmp")]
    public class DriverConfig : IConfigurationPlugin, IConfigurationDescriptors
    {
        #region "iConfigurationPlugin"
        #region Constructors

        public DriverConfig()
        {
            m_HelpManager = new HelpManager();
        }
        #endregion

        #region Implementation of IConfigurationPlugin

        /// <summary>
        ///   Gets the current configuration
        /// </summary>
        string IConfigurationPlugin.ConfigurationReport
        {
            get
            {
                // The report starts with the tab-indented device name from the first device's
                // "Device Name" parameter. Each line returned by m_DataInfo.GetText then goes on
                // its own CRLF-separated, tab-indented line, so two text lines give a three-line
                // report.
                var str = "\t" + Resources.Method_Parameter_DeviceName + ": " + m_ConfigurationValue.Driver.Devices[0].GetParValue("Device Name");
                var strs = m_DataInfo.GetText();
                foreach (var s in strs)
                {
                    str += "\r\n\t" + s;
                }

                return str;
            }
        }

        /// <summary>
        ///   Gets or sets the configuration.
        /// </summary>
        string IConfigurationPlugin.Configuration
        {
            // The current in-memory objects are copied into the cached nodes before serializing,
            // so dialog edits reach the host. Spaces in the device name become underscores, for
            // example "AS 1" becomes "AS_1".
            get
            {
                // 更新物件
                m_DataInfoNode.InnerText = m_DataInfo.ToString();
                m_ConfigurationSettingsNode.InnerText = m_ConfigurationSettings.ToString();
                m_DeviceNameNode.InnerText = (m_DataInfo.DeviceName).Replace(" ", "_");

                // Only the Configuration element is returned, not the whole parsed document.
                return m_ConfigurationNode.OuterXml; //序列化
            }

            set
            {
                try
                {
                    // A null or empty value leaves every field unchanged: either the field
                    // initializers or the values from an earlier set.
                    if (string.IsNullOrEmpty(value))
                    {
                        return;
                    }

                    // The object fields are rebuilt first. The DataInfo parameter holds a second
                    // serialized object, and the separate "Device Name" parameter then overrides
                    // whatever name that object carried.
                    m_ConfigurationValue = (ConfigurationValue)ValueObjectBase.Deserialize(typeof(ConfigurationValue), value);
                    var text = m_ConfigurationValue.Driver.Devices[0].GetParValue("DataInfo");

                    m_DataInfo = (TriPlusIIConfigurationData)ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), text);
                    m_DataInfo.DeviceName = m_ConfigurationValue.Driver.Devices[0].GetParValue("Device Name");

                    var settings = m_ConfigurationValue.Driver.Devices[0].GetParValue("ConfigurationSettings");
                    m_ConfigurationSettings = (ConfigurationSettingsValue)ValueObjectBase.Deserialize(typeof(ConfigurationSettingsValue), settings);

                    // 還原字串成為 XmlNode 物件
                    var xmlDoc = new XmlDocument();
                    // LoadXml is reached only when value is not null or empty; malformed input
                    // throws here, is logged and rethrown.
                    xmlDoc.LoadXml(value);

                    // The same string is parsed again as XML so that the getter can patch
                    // parameter nodes in place. If the root is not Configuration, this yields null
                    // and the next SelectSingleNode throws.
                    m_ConfigurationNode = xmlDoc.SelectSingleNode("/Configuration");
                    
                    // These XPaths select the device by the name LC_TriPlusRSH_Autosampler, while
                    // the object reads above use Devices[0]; both must refer to the same device
                    // for the getter to write the values it read.
                    var driverNodeName = "Driver/Device[@name=\"LC_TriPlusRSH_Autosampler\"]/Parameter[@name=\"Device Name\"]";
                    m_DeviceNameNode = m_ConfigurationNode.SelectSingleNode(driverNodeName);

                    driverNodeName = "Driver/Device[@name=\"LC_TriPlusRSH_Autosampler\"]/Parameter[@name=\"DataInfo\"]";
                    m_DataInfoNode = m_ConfigurationNode.SelectSingleNode(driverNodeName);

                    driverNodeName = "Driver/Device[@name=\"LC_TriPlusRSH_Autosampler\"]/Parameter[@name=\"ConfigurationSettings\"]";
                    m_ConfigurationSettingsNode = m_ConfigurationNode.SelectSingleNode(driverNodeName);
                }
                catch (Exception exception)
                {
                    // The error is logged and traced, then propagated to the host. Fields assigned
                    // before the failing step keep their new values.
                    LogUtility.LogError(exception);
                    Trace.WriteLine(exception.Message);
                    throw exception;
                }
            }
        }
        #endregion
                
        #region Implementation of IConfigurationDescriptors

        /// <summary>
        ///   Shows the configuration dialog.
        /// </summary>
        /// <param name = "configDriverExchange"></param>
        /// <returns></returns>
        public bool ShowConfigurationDialog(IConfigDriverExchange configDriverExchange)
        {
            // The cast gives null when the exchange does not implement IConfigSendReceive; every
            // send that follows sits in a try block that only logs.
            m_SendReceive = configDriverExchange as IConfigSendReceive;

            // LaunchConfigDialog returns None both on cancel and on any exception, so false means
            // nothing was accepted.
            if (LaunchConfigDialog(configDriverExchange.ParentWindow) == (int)DialogResult.None)
            {
                return (false);
            }

            // The Disconnect command is sent only after an accepted dialog.
            SendDisconnectToDriver();
            
            return (true);

        }

        /// <summary>
        ///   Generates a string that name is displayed on Chromeleon Instrument Configuration manager
        /// </summary>
        public string ConnectInfo
        {
            get
            {
                // Joins the IP address text and the instrument mode text with a hyphen.
                return (m_DataInfo.IPAddressString + "-" + EnumToStringUtility.EnumToString(m_DataInfo.InstrumentMode));
            }
        }

        /// <summary>
        /// Generates instrument specific information that will be placed at the end of 
        /// the RTF file
        /// </summary>
        /// <param name="instID">
        /// Instrument id
        /// </param>
        /// <returns>
        /// Information in string format
        /// </returns>
        public string InstrumentInfo(InstrumentID instID)
        {
            // No instrument-specific text is added to the report.
            return string.Empty;
        }
        #endregion
        #endregion

        #region Private
        #region Helper Methods

        /// <summary>
        /// 送出斷除IP連接的命令
        /// </summary>
        private void SendDisconnectToDriver()
        {
            // The reply text of the Disconnect command is ignored; only a thrown exception is
            // logged.
            var text = "";

            var cmdValue = new SendReceiveCmdValue();
            var oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                cmdValue.Type = (int)SendReceiveCmdValue.CmdType.Disconnect;
                cmdValue.Data = "";
                m_SendReceive.SendReceiveEx(cmdValue.ToString(), ref text);
            }
            catch (Exception exception)
            {
                LogUtility.LogError(exception);
            }
            finally
            {
                // The cursor is restored in finally, so a failing send does not leave the wait
                // cursor on screen.
                Cursor.Current = oldCursor;
            }
        }
        
        /// <summary>
        /// 啟動設定對話框.
        /// </summary>
        /// <param name="parent">儀器視窗</param>
        public int LaunchConfigDialog(IWin32Window parent)
        {
            try
            {
                // The dialog is disposed when the using block ends, including the early return
                // after OK.
                using (var dlg = new ConfigurationDialog())
                {                    
                    dlg.AppEnvironment = new AppEnvironment();
                    dlg.AppEnvironment.InstID = (int)InstID.Autosampler;
                    dlg.IsAutoLoadAndSave = false;
                    // The dialog gets the current m_DataInfo, and its event handlers talk to the
                    // host instead of a direct server connection.
                    dlg.ConfigurationManager.DataInfo = m_DataInfo;

                    dlg.IsDirectServerAccess = false;
                    dlg.IsCheckAvailability = true;
                    dlg.ShowExtractInjectionButton(true);
                    dlg.ShowDeviceName(true);
                    dlg.ShowHelpButton(true);
                    dlg.ShowToolMenu(true);

                    var assembly = Assembly.GetExecutingAssembly().Location;
                    var fileDir = Path.GetDirectoryName(assembly);

                    dlg.CheckAvailibility += dlg_CheckAvailibility;
                    dlg.ShowVirtualTerminal += dlg_ShowVirtualTerminal;

                    if (dlg.ShowDialog(parent) == DialogResult.OK)
                    {
                        // On OK the dialog's DataInfo replaces the field and is also serialized
                        // into the first device's DataInfo parameter. The Configuration getter
                        // separately rewrites the cached node.
                        m_DataInfo = dlg.ConfigurationManager.DataInfo;
                        m_ConfigurationValue.Driver.Devices[0].SetParValue("DataInfo", m_DataInfo.ToString());

                        var text = "";
                        var cmdValue = new SendReceiveCmdValue();
                        var oldCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            // A Save command with empty data follows acceptance. A failed send is
                            // only logged, and OK is still returned.
                            cmdValue.Type = (int)SendReceiveCmdValue.CmdType.Save;
                            cmdValue.Data = "";
                            m_SendReceive.SendReceiveEx(cmdValue.ToString(), ref text);
                        }
                        catch (Exception exception)
                        {
                            LogUtility.LogError(exception);
                        }
                        finally
                        {
                            Cursor.Current = oldCursor;
                        }
                        
                        return (int)DialogResult.OK;
                    }
                }
            }
            catch (Exception exception)
            {
                LogUtility.LogError(exception);
            }

            // Reached on cancel, on any close other than OK, and after a caught exception.
            return (int)DialogResult.None;
        }

        private void dlg_ShowHelpRequest(object sender, DataEventArgs args)
        {            
            // call initial help
            const int topicID = (int)Dionex.Chromeleon.DDK.HelpTopics.TopicId.AS_GENERAL_INST_PAGE;
            // The sender must be a Control so that its window handle can parent the help call.
            m_HelpManager.CallHelpSystem(((Control)sender).Handle, (Dionex.Chromeleon.DDK.HelpTopics.TopicId)topicID);
        }

        // 設定對話框的虛擬終端觸發事件
        private void dlg_ShowVirtualTerminal(object sender, DataEventArgs args)
        {
            try
            {
                //delegate取得是否已連線
                var text = "";
                var cmdValue = new SendReceiveCmdValue();
                var oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The first request sends the dialog's current, possibly unsaved DataInfo, and
                    // its reply text is expected to be a boolean.
                    cmdValue.Type = (int)SendReceiveCmdValue.CmdType.GetVirtualInstrumentServerName;

                    var dlg = sender as ConfigurationDialog;
                    cmdValue.Data = dlg.ConfigurationManager.DataInfo.ToString();
                    m_SendReceive.SendReceiveEx(cmdValue.ToString(), ref text);
                }
                catch (Exception exception)
                {
                    LogUtility.LogError(exception);
                }
                finally
                {
                    Cursor.Current = oldCursor;
                }


                // bool.Parse accepts only "True" or "False", in any letter case. An empty reply
                // after a failed send throws here, and the outer catch only logs it, so no message
                // box appears.
                if (bool.Parse(text))
                {
                    // The same command object and text variable are reused, so text now holds the
                    // server name.
                    cmdValue.Type = (int)SendReceiveCmdValue.CmdType.GetServerName;
                    cmdValue.Data = "";
                    m_SendReceive.SendReceiveEx(cmdValue.ToString(), ref text);
                    var manager = new VirtualInstrumentManager();
                    // The instrument id comes from the loaded ConfigurationSettings, not from the
                    // dialog.
                    manager.AppEnvironment.InstID = m_ConfigurationSettings.InstID;
                    manager.ServerName = text.ToString();
                    manager.IsDirectAccessServer = true;
                    manager.IsUseNetService = false;
                    manager.Initialize();

                    // The terminal uses the TriPlus type from the saved m_DataInfo, not the
                    // dialog's edits, plus the connection state queried from the proxy.
                    UIUtility.ShowTerminalAppOnNewThread(manager, manager.AppEnvironment, m_DataInfo.TriPlusType, manager.TriPlusIIVirtualInstrumentServiceProxy.IsVirtualTerminalConnected(), false);                    
                }
                else
                {                    
                    // A false reply shows an error box instead of opening the terminal.
                    var msg = ResourceUtility.GetString("Configuration_CheckAvailabilityFail");
                    MessageBox.Show(msg, ResourceUtility.GetString("General_DeviceName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }                              
            }
            catch (Exception exception)
            {
                LogUtility.LogError(exception);
            }
        }
        
        /// <summary>
        /// Sends GetInstSettings with the serialized DataInfo. A non-empty reply replaces the
        /// settings object, and an empty reply resets the existing one. Either way, the result is
        /// written into the ConfigurationSettings parameter, and errors are logged, not rethrown.
        /// </summary>
        private void GetInstrumentSettings()
        {
            try
            {
                LogUtility.LogMessage("*** DriverConfig::GetInstrumentSettings");
                string text = "";
                var cmdValue = new SendReceiveCmdValue();
                cmdValue.Type = (int)SendReceiveCmdValue.CmdType.GetInstSettings;
                cmdValue.Data = m_DataInfo.ToString();
                m_SendReceive.SendReceiveEx(cmdValue.ToString(), ref text);

                if (!string.IsNullOrEmpty(text))
                {
                    m_ConfigurationSettings = (ConfigurationSettingsValue)ValueObjectBase.Deserialize(typeof(ConfigurationSettingsValue), text);
                }
                else
                {
                    m_ConfigurationSettings.Reset();
                }
                m_ConfigurationValue.Driver.Devices[0].SetParValue("ConfigurationSettings", m_ConfigurationSettings.ToString());
            }
            catch (Exception exception)
            {
                LogUtility.LogError(exception);
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// args.Data must be a TriPlusIIConfigurationData, or the cast throws and is logged. The
        /// host's reply is handed back to the dialog through args.OutData, which stays unset if an
        /// exception occurs.
        /// </summary>
        private void dlg_CheckAvailibility(object sender, DataEventArgs args)
        {
            var oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                LogUtility.LogMessage("*** DriverConfig::CheckAvailability");
                string text = "";
                var cmdValue = new SendReceiveCmdValue();
                cmdValue.Type = (int)SendReceiveCmdValue.CmdType.CheckAvailibility;
                cmdValue.Data = ((TriPlusIIConfigurationData)args.Data).ToString();
                m_SendReceive.SendReceiveEx(cmdValue.ToString(), ref text);
                args.OutData = text;
            }
            catch (Exception exception)
            {
                LogUtility.LogError(exception);
                Trace.WriteLine(exception.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        #endregion
        #endregion

        #region Data Members
        /// <summary>
        /// Holds the parsed configuration whose first device's parameters are updated by the dialog
        /// and GetInstrumentSettings.
        /// </summary>
        private ConfigurationValue m_ConfigurationValue = new ConfigurationValue();
        /// <summary>
        /// The node fields are assigned only by the Configuration setter and point into the
        /// document parsed there.
        /// </summary>
        private XmlNode m_ConfigurationNode;
        private XmlNode m_DeviceNameNode;
        private XmlNode m_DataInfoNode;
        private XmlNode m_ConfigurationSettingsNode;
        /// <summary>
        /// Assigned on each ShowConfigurationDialog call and used by every command sent to the
        /// driver.
        /// </summary>
        private IConfigSendReceive m_SendReceive;
        private HelpManager m_HelpManager;

        /// <summary>
        /// These start as fresh objects and are replaced by the setter, the dialog, or a settings
        /// reply.
        /// </summary>
        private TriPlusIIConfigurationData m_DataInfo = new TriPlusIIConfigurationData();
        private ConfigurationSettingsValue m_ConfigurationSettings = new ConfigurationSettingsValue();
        #endregion
    }
}
