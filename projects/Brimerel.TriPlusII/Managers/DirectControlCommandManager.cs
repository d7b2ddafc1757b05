/*
 * Turns toolbar clicks into direct commands for the sampler. Each command handler shows a cached
 * settings dialog and reads back the chosen modules and values. It then builds a CommandParameters
 * object from a method name and an embedded XML script, and passes it to
 * ExecuteRunOfflineCommandMethod. That method checks readiness, hands the parameters to the
 * VirtualInstrumentManager, starts the run and follows its progress on a thread-pool thread.
 * Dialogs live until the host control's visibility changes, and a completed run that returns a
 * sample result is shown in a message box on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Driver.Controls;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.Views;

namespace Brimerel.TriPlusII.Managers
{
    /// <summary>
    /// Holds the shared VirtualInstrumentManager and the host control that every handler uses for
    /// dialogs, messages and command execution.
    /// </summary>
    public class DirectControlCommandManager
    {
        VirtualInstrumentManager m_virtualInstrumentManager;
        AppEnvironment m_appEnvironment;
        TriPlusIIConfigurationData ConfigurationData = new TriPlusIIConfigurationData();
        /// <summary>
        /// Owner window for every modal dialog and message box. It is also the control whose
        /// BeginInvoke moves the completion report onto the UI thread.
        /// </summary>
        Control m_handleForMessageBox;
        /// <summary>
        /// Identifies this caller when command parameters are handed to the
        /// VirtualInstrumentManager before a run starts.
        /// </summary>
        const string parentId = "DirectControlCommandManager";


        #region dialog Field
        /// <summary>
        /// Each dialog is built and filled with instrument data only on its first click, then
        /// reused, so later clicks show the earlier selections. The visibility handler sets them
        /// all back to null.
        /// </summary>
        PeltierStackTemperatureSettingDialog m_peltierStackTemperatureSettingDialog;
        PrimingFastWashStationDialog m_PrimingFastWashStationDialog;
        PrimingLcmsPDialog m_PrimingLcmsPDialog;
        BarcodeVialDialog m_BarcodeVialDialog;
        WashesLCOfflineDialog m_washesLCOfflineDialog;
        CleanLcInjectorDialog m_CleanLcInjectorDialog;
        
        #endregion

        /// <summary>
        /// Subscribes to the manager's completion event and to the host's visibility changes. Both
        /// handlers then stay attached for the life of these objects.
        /// </summary>
        public DirectControlCommandManager(Control handleForMessageBox, VirtualInstrumentManager virtualInstrumentManager, AppEnvironment appEnvironment)
        {
            m_virtualInstrumentManager = virtualInstrumentManager;
            m_virtualInstrumentManager.RunOfflineCommandCompletedEvent += new VirtualInstrumentManager.RunOfflineCommandCompleted(RunOfflineCommandCompletedEvent);
            m_appEnvironment = appEnvironment;

            m_handleForMessageBox = handleForMessageBox;
            m_handleForMessageBox.VisibleChanged += M_handleForMessageBox_VisibleChanged;
        }

        /// <summary>
        /// Runs on every visibility change, showing or hiding. Clearing the cache makes the next
        /// click build a new dialog and call SetData2017 with the manager's current instrument
        /// data.
        /// </summary>
        void M_handleForMessageBox_VisibleChanged(object sender, EventArgs e)
        {
            m_peltierStackTemperatureSettingDialog = null;
            m_PrimingFastWashStationDialog = null;
            m_PrimingLcmsPDialog = null;
            m_BarcodeVialDialog = null;
            m_washesLCOfflineDialog = null;
            m_CleanLcInjectorDialog = null;
        }

        #region CheckedListBox


        #region Main Toolbar

        public void buttonShowTemperaturesAnd3DView_Click(object sender, EventArgs e)
        {
            UIUtility.ShowPAL3DViewerApp(this.m_virtualInstrumentManager, this.m_appEnvironment, 0);
        }

        public void buttonShowOverlapping_Click(object sender, EventArgs e)
        {
            UIUtility.ShowStatusMonitor(IntPtr.Zero, this.m_virtualInstrumentManager, m_appEnvironment, "MethodExecutionManager", true, false, null, 0);
        }

        public void buttonShowVirtualTerminal_Click(object sender, EventArgs e)
        {
            // Asks the service proxy whether the terminal is connected and reads the router
            // address, evaluating both before the call.
            ShowVirtualTerminal(m_virtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsVirtualTerminalConnected(), true, m_virtualInstrumentManager.RouterAddress());
        }
        /// <summary>
        /// Opens the terminal app on its own thread so the toolbar stays responsive; of the three
        /// arguments only the connection state is forwarded.
        /// </summary>
        public void ShowVirtualTerminal(bool isConnected, bool isDirectAccessServer, string routerAddress)
        {
            UIUtility.ShowTerminalAppOnNewThread(m_virtualInstrumentManager, m_appEnvironment, 0, isConnected, false);
        }
        #endregion


        #endregion
        /// <summary>
        /// Builds offline method data from the manager's configuration XML and extracts the tray
        /// packet with a disposable driver helper, which is disposed before the dialog opens. The
        /// dialog is new on every click, and only OK writes the edited packet back to the manager;
        /// Cancel changes nothing.
        /// </summary>
        public void buttonShowTrayConfiguration_Click(object sender, EventArgs e)
        {
            var methodData = new LcTriPlusII2017MethodDataFactory();
            var lcmsData = methodData.Create(m_virtualInstrumentManager.GetOfflineClientConfigurationAsXml());
            UserControlDataPacket trayConfigurationPacket;
            using (var driverHelper = new OfflineClientDriverHelper(lcmsData))
            {
                trayConfigurationPacket = driverHelper.GetTrayConfigurationPacket();
            }

            TrayConfigurationDialog trayDlg;
            trayDlg = new TrayConfigurationDialog();
            trayDlg.MainControl.SetConfiguration(trayConfigurationPacket);
            if (trayDlg.ShowDialog() == DialogResult.OK)
            {
                // SaveResult is reached through ControlConfiguration, so the dialog's
                // configuration must be of that type or the cast throws InvalidCastException.
                UserControlDataPacket upacket = ((Telbezo.Palplus.Integration.Driver.Controls.ControlConfiguration)trayDlg.MainControl.Configuration).SaveResult();
                m_virtualInstrumentManager.SetConfigurationPackets(upacket);
            }
        }

        /// <summary>
        /// Peltier 스택 온도 설정
        /// </summary>
        public void buttonPeltierStackTemperature_Click(object sender, EventArgs e)
        {
            // Read on every click, but used only when the dialog is first created; a reused dialog
            // keeps the data it was given then.
            var triPlusIIInstrumentData = m_virtualInstrumentManager.TriPlusIIInstrumentData;
            if (m_peltierStackTemperatureSettingDialog == null)
            {
                m_peltierStackTemperatureSettingDialog = new PeltierStackTemperatureSettingDialog();
                m_peltierStackTemperatureSettingDialog.SetData2017(triPlusIIInstrumentData);
            }
            // Nothing is sent unless the user confirms with OK.
            if (m_peltierStackTemperatureSettingDialog.ShowDialog(m_handleForMessageBox) == DialogResult.OK)
            {
                Module target;
                float standbyTemperature;
                m_peltierStackTemperatureSettingDialog.GetData2017(out target, out standbyTemperature);

                // Same pattern as the other maintenance commands: a method name, its script file,
                // an empty sample-parameter set, and no result expected.
                var commandParameters = CreateCommandParameters("CmdPeltierStackTemperature", "Cmd_PeltierStackTemperature.xml", true, false);
                var methodParameters = commandParameters.GetMethodParameters();
                // Modules go in as addresses flagged IsReferenceType = true; plain numbers and
                // flags go in with IsReferenceType = false.
                methodParameters.Add("target", new DataValue { Value = target.Address, IsReferenceType = true });
                methodParameters.Add("standbyTemperature", new DataValue { Value = standbyTemperature, Unit = "°C", IsReferenceType = false });
                // Always sent as true from this dialog.
                methodParameters.Add("commitImmediately", new DataValue { Value = true, IsReferenceType = false });
                commandParameters.SetMethodParameters(methodParameters);
                ExecuteRunOfflineCommandMethod(commandParameters);
            }
        }

        /// <summary>
        /// Fast Wash 스테이션에 대한 배관 세척 수행
        /// </summary>
        public void buttonPrimeFastWash_Click(object sender, EventArgs e)
        {
            var triPlusIIInstrumentData = m_virtualInstrumentManager.TriPlusIIInstrumentData;
            if (m_PrimingFastWashStationDialog == null)
            {
                m_PrimingFastWashStationDialog = new PrimingFastWashStationDialog();
                m_PrimingFastWashStationDialog.StartPosition = FormStartPosition.CenterScreen;
                // Only wash stations of type Fast or Weak are offered, so other station types
                // cannot be primed from here.
                List<WashStationModule> module = triPlusIIInstrumentData.WashStations.Where(it => it.Type == eModuleWashStationType.Fast || it.Type == eModuleWashStationType.Weak).ToList();
                m_PrimingFastWashStationDialog.SetData2017(module);
            }
            if (m_PrimingFastWashStationDialog.ShowDialog(m_handleForMessageBox) == DialogResult.OK)
            {
                Module fastWash = null;
                int liner = 0;
                int duration = 0;
                // The dialog fills the chosen station through out and the two integers through
                // ref, replacing the zero defaults.
                m_PrimingFastWashStationDialog.GetData2017(out fastWash, ref liner, ref duration);

                var commandParameters = CreateCommandParameters("CmdPrimingFastwashStation", "Cmd_Priming_FastWashstation.xml", true, false);
                var methodParameters = commandParameters.GetMethodParameters();
                methodParameters.Add("fastWash", new DataValue { Value = fastWash.Address, IsReferenceType = true });
                methodParameters.Add("liner", new DataValue { Value = liner, IsReferenceType = false });
                // Converted to double and sent in seconds, e.g. a duration of 30 becomes 30.0 with
                // unit "s".
                methodParameters.Add("pumpDuration", new DataValue { Value = (double)duration, Unit = "s", IsReferenceType = false });
                commandParameters.SetMethodParameters(methodParameters);
                ExecuteRunOfflineCommandMethod(commandParameters);
            }
        }

        /// <summary>
        /// LC-MS (P 툴)에 대한 배관 세척 수행
        /// </summary>
        public void buttonPrimeLCMS_PButton_Click(object sender, EventArgs e)
        {
            var triPlusIIInstrumentData = m_virtualInstrumentManager.TriPlusIIInstrumentData;
            if (m_PrimingLcmsPDialog == null)
            {
                m_PrimingLcmsPDialog = new PrimingLcmsPDialog();
                m_PrimingLcmsPDialog.StartPosition = FormStartPosition.CenterScreen;
                // Only syringes of type LcmsTool are offered as tools, while every wash station is
                // offered as a source. Both are reduced to plain Module objects carrying just ID
                // and Address.
                var toolList = triPlusIIInstrumentData.Syringes.Where(it => it.Type == eSyringeType.LcmsTool).Select(it => new Module() { ID = it.ID, Address = it.Address }).ToList();
                var sourceList = triPlusIIInstrumentData.WashStations.Select(it => new Module() { ID = it.ID, Address = it.Address }).ToList();
                m_PrimingLcmsPDialog.SetData2017(toolList, sourceList);
            }
            if (m_PrimingLcmsPDialog.ShowDialog(m_handleForMessageBox) == DialogResult.OK)
            {
                Module lcmsTool = null;
                Module washSource = null;
                int cycles = 0;

                // The two modules come back through out and the cycle count through ref.
                m_PrimingLcmsPDialog.GetData2017(out lcmsTool, out washSource, ref cycles);

                var commandParameters = CreateCommandParameters("CmdPrimingLcmspTool", "Cmd_Priming_LcmspTool.xml", true, false);
                var methodParameters = commandParameters.GetMethodParameters();
                methodParameters.Add("lcmsTool", new DataValue { Value = lcmsTool.Address, IsReferenceType = true });
                methodParameters.Add("washSource", new DataValue { Value = washSource.Address, IsReferenceType = true });
                methodParameters.Add("waste", new DataValue { Value = washSource.Address, IsReferenceType = true });
                methodParameters.Add("cycles", new DataValue { Value = cycles, IsReferenceType = false });
                commandParameters.SetMethodParameters(methodParameters);
                ExecuteRunOfflineCommandMethod(commandParameters);
            }
        }

        /// <summary>
        /// LC 인젝터에 대한 배관 세척 수행
        /// </summary>
        public void buttonCleanLCInjector_Click(object sender, EventArgs e)
        {
            var triPlusIIInstrumentData = m_virtualInstrumentManager.TriPlusIIInstrumentData;
            if (m_CleanLcInjectorDialog == null)
            {
                m_CleanLcInjectorDialog = new CleanLcInjectorDialog();
                m_CleanLcInjectorDialog.StartPosition = FormStartPosition.CenterScreen;
                m_CleanLcInjectorDialog.SetData2017(triPlusIIInstrumentData);
            }
            if (m_CleanLcInjectorDialog.ShowDialog(m_handleForMessageBox) == DialogResult.OK)
            {
                InjectorModule target = null;
                SyringeModule tool = null;
                Module washSource = null;
                float solvent1Volume = 0.0f, solvent2Volume = 0.0f;
                // Argument order is tool, target, source, then the two volumes, which differs from
                // the order of the local declarations.
                m_CleanLcInjectorDialog.GetData2017(ref tool, ref target, ref washSource, ref solvent1Volume, ref solvent2Volume);
                var commandParameters = CreateCommandParameters("CmdCleanLcInjector", "Cmd_Clean_LcInjector.xml", true, false);
                var methodParameters = commandParameters.GetMethodParameters();
                methodParameters.Add("tool", new DataValue { Value = tool.Address, IsReferenceType = true });
                methodParameters.Add("target", new DataValue { Value = target.Address, IsReferenceType = true });
                methodParameters.Add("washSource", new DataValue { Value = washSource.Address, IsReferenceType = true });
                // Both volumes are sent as raw floats with no Unit set.
                methodParameters.Add("solvent1VolumeuL", new DataValue { Value = solvent1Volume, IsReferenceType = false });
                methodParameters.Add("solvent2VolumeuL", new DataValue { Value = solvent2Volume, IsReferenceType = false });
                commandParameters.SetMethodParameters(methodParameters);
                ExecuteRunOfflineCommandMethod(commandParameters);
            }
        }

        /// <summary>
        /// 시린지에 대한 배관 세척 수행
        /// </summary>
        public void buttonCleanSyringe_Click(object sender, EventArgs e)
        {
            var triPlusIIInstrumentData = m_virtualInstrumentManager.TriPlusIIInstrumentData;
            if (m_washesLCOfflineDialog == null)
            {
                m_washesLCOfflineDialog = new WashesLCOfflineDialog();
                m_washesLCOfflineDialog.SetData2017( triPlusIIInstrumentData );
                m_washesLCOfflineDialog.StartPosition = FormStartPosition.CenterScreen;
            }
            if (m_washesLCOfflineDialog.ShowDialog(m_handleForMessageBox) == DialogResult.OK)
            {
                SyringeModule syringe = null;
                WashStationModule washStation = null;
                int cycles = 0;
                int volume = 0;
                double washVolume = 0.0;
                // Fills all five values through ref, replacing the null and zero defaults.
                m_washesLCOfflineDialog.GetData2017(ref syringe, ref washStation, ref cycles, ref volume, ref washVolume);
                // This script name contains spaces, unlike most others, and must match the
                // embedded resource name exactly.
                var commandParameters = CreateCommandParameters("CmdSyringeWash", "Cmd Syringe Wash.xml", true, false);
                var methodParameters = commandParameters.GetMethodParameters();
                methodParameters.Add("syringe", new DataValue { Value = syringe.Address, IsReferenceType = true });
                methodParameters.Add("washStation", new DataValue { Value = washStation.Address, IsReferenceType = true });
                methodParameters.Add("washCycles", new DataValue { Value = cycles, IsReferenceType = false });
                methodParameters.Add("washSolventStep1", new DataValue { Value = volume, IsReferenceType = false });
                // The dialog's wash volume is divided by 100 before sending, e.g. 50.0 becomes
                // 0.5.
                methodParameters.Add("washVolume", new DataValue { Value = washVolume / 100, IsReferenceType = false });
                commandParameters.SetMethodParameters(methodParameters);
                ExecuteRunOfflineCommandMethod(commandParameters);
            }
        }

        /// <summary>
        /// Puts together a command: sets the method name, loads the script text from embedded
        /// resources and sets an empty vial list. Only the barcode command passes
        /// noSampleParameters = false and isGetResult = true.
        /// </summary>
        CommandParameters CreateCommandParameters(string methodName, string embbededMethodScript, bool noSampleParameters, bool isGetResult)
        {
            CommandParameters commandParameters = new CommandParameters();
            commandParameters.MethodName = methodName;
            // Loads the script at build time, so a missing resource fails before any readiness
            // check or instrument call.
            commandParameters.MethodScript = LoadCommandMethodScript(embbededMethodScript);
            // An empty array rather than null, so consumers can iterate it without a null check.
            commandParameters.Vials = new string[0];
            if (noSampleParameters)
            {
                // need to assign empty value for using ProcessInProgressCommandMethod()
                IDictionary<string, DataValue> sampleParameters = commandParameters.GetSampleParameters();
                commandParameters.SetSampleParameters(sampleParameters);
            }
            commandParameters.IsGetResult = isGetResult;
            return commandParameters;
        }
        /// <summary>
        /// Shows a message and stops if the proxy returns a non-empty readiness message. Otherwise
        /// it stores the parameters under parentId and then starts the run, and that order matters
        /// because the run uses what was stored. A start error is shown and stops there; on
        /// success, progress is handled off the UI thread.
        /// </summary>
        void ExecuteRunOfflineCommandMethod(CommandParameters commandParameters)
        {
            string msg = m_virtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsReadyForDirectCommand();
            if (!string.IsNullOrEmpty(msg))
            {
                System.Windows.Forms.MessageBox.Show(m_handleForMessageBox, msg);
            }
            else
            {
                m_virtualInstrumentManager.SetOfflineCommandParameters(parentId, commandParameters);
                // An empty or null return means the run started; any other text is an error for
                // the user.
                msg = m_virtualInstrumentManager.StartRunOfflineCommandMethod(true);
                if (!string.IsNullOrEmpty(msg))
                {
                    System.Windows.Forms.MessageBox.Show(m_handleForMessageBox, msg);
                }
                else
                {
                    // ProcessInProgressCommandMethod runs on a pool thread so the UI thread is not
                    // blocked while the command runs. As a result the completion event may be
                    // raised off the UI thread.
                    ThreadPool.QueueUserWorkItem(delegate (Object o)
                    {
                        m_virtualInstrumentManager.ProcessInProgressCommandMethod();
                    });
                }
            }
            
        }

        #region Sampler Operation
        /// <summary>
        /// The only command that takes sample parameters and asks for a result. The rack and vial
        /// index go into the sample parameters and the reading syringe into the method parameters.
        /// </summary>
        public void buttonReadBarcode_Click(object sender, EventArgs e)
        {
            TriPlusIIInstrumentData triPlusIIInstrumentData = m_virtualInstrumentManager.TriPlusIIInstrumentData;
            
            if (m_BarcodeVialDialog == null)
            {
                m_BarcodeVialDialog = new BarcodeVialDialog();
                m_BarcodeVialDialog.MainControl.SetData2017(triPlusIIInstrumentData);
                m_BarcodeVialDialog.StartPosition = FormStartPosition.CenterScreen;
            }

            if (m_BarcodeVialDialog.ShowDialog(m_handleForMessageBox) == DialogResult.OK)
            {
                SyringeModule syringe = null;
                RackModule rack = null;
                // Starts at -1 and is replaced by the dialog's selected position.
                int index = -1;
                m_BarcodeVialDialog.MainControl.GetData2017(ref syringe, ref rack, ref index);

                // Passing false skips the empty sample-parameter step, because sample parameters
                // are filled right after.
                var commandParameters = CreateCommandParameters("CmdReadBarcode", "Cmd Read Barcode.xml", false, true);
                IDictionary<string, DataValue> paramSample = commandParameters.GetSampleParameters();
                paramSample.Add("sampleRack", new DataValue { Value = rack.Address, IsReferenceType = true });
                paramSample.Add("sampleIndex", new DataValue { Value = index, IsReferenceType = false });

                var methodParameters = commandParameters.GetMethodParameters();
                methodParameters.Add("tool", new DataValue { Value = syringe.Address, IsReferenceType = true });

                // Both dictionaries are written back after editing, in the same way the other
                // handlers write back method parameters.
                commandParameters.SetSampleParameters(paramSample);
                commandParameters.SetMethodParameters(methodParameters);

                ExecuteRunOfflineCommandMethod(commandParameters);
            }
        }

        /// <summary>
        /// 키 입력을 이용한 시린지 인젝트 동작 중지 처리
        /// </summary>
        public void buttonStopSamplerOperation_Click(object sender, EventArgs e)
        {
            // Calls the manager directly, with no dialog and no readiness check, so it can be used
            // while a command is running.
            m_virtualInstrumentManager.StopASOperation();
        }
        #endregion

        #region Folder And File Handling

        /// <summary>
        /// Reads an embedded text resource from the assembly that defines
        /// TriPlusIIConfigurationData and returns its whole content. The name is the fixed prefix
        /// plus the file name, e.g. "Cmd Read Barcode.xml" becomes
        /// "TriPlusII.Common.Cmd_Scripts.Cmd Read Barcode.xml". If no resource has that name,
        /// GetManifestResourceStream returns null and the StreamReader constructor throws
        /// ArgumentNullException.
        /// </summary>
        private string LoadCommandMethodScript(string embeddedResourceFile )
        {
            string script = null;
            var rootFolderName = typeof(TriPlusIIConfigurationData).Assembly;
            string[] resourceFile = rootFolderName.GetManifestResourceNames();
            string embeddedResource = "TriPlusII.Common.Cmd_Scripts." + embeddedResourceFile;
            using (Stream stream = rootFolderName.GetManifestResourceStream(embeddedResource))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    // Reads the stream to its end, and both using blocks dispose the reader and
                    // stream before returning.
                    script = reader.ReadToEnd();
                }
            }
            return script;
        }

        #endregion

        /// <summary>
        /// Handles the manager's completion event. Only results of type SampleResultInfo are
        /// reported, and null or other results are ignored without any message. The text lists vial
        /// ID, ID and the result flag, and adds a Data line only when Data is not null.
        /// </summary>
        void RunOfflineCommandCompletedEvent(string msg, Object result)
        {
            SampleResultInfo resultInfo = result as SampleResultInfo;

            if (resultInfo != null)
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Vial ID     : " + resultInfo.VialID);
                sb.AppendLine("ID          : " + resultInfo.ID);
                sb.AppendLine(string.Format("IsHasResult : {0}", resultInfo.IsHasResult));

                if (resultInfo.Data != null)
                {
                    sb.AppendLine(string.Format("Data        : {0}", resultInfo.Data));
                }

                // The event may arrive on a pool thread, so the message box is posted to the host
                // control's UI thread. BeginInvoke returns at once without waiting for the user to
                // close the box.
                this.m_handleForMessageBox.BeginInvoke(new Action(() =>
                {
                    System.Windows.Forms.MessageBox.Show(m_handleForMessageBox, sb.ToString(), "RunOfflineCommandCompletedEvent", MessageBoxButtons.OK);
                }));
            }
        }
    }
}
