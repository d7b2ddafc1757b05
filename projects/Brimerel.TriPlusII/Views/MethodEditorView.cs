/*
 * Edits a 2017-format method in a tab area beside a group of prep-ahead settings, with a title
 * panel above and a status strip below. The method object is built from the offline client
 * configuration and shown through a module-selection tab. When that tab raises
 * CreateNewMethodClicked, the chosen modules are copied into the method and replaced by a
 * "Parameters" tab that an OfflineClientDriverHelper fills. GetData2017 writes the check box, text
 * box, module choices and parameter packet back into the same object. m_IsModified is the shared
 * unsaved-changes flag; a timer polls instrument status into the status label's tooltip.
 * selectModulesCtrl2 is used without a null check, so AddEditSamplerModuleCtrl (through New2017)
 * must run before SetData2017, GetData2017, NewData2017, LoadCustomMethod or CanbeSaved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using Brimerel.TriPlusII.Controls;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.Views
{
    /// <summary>
    /// User control for the method editor; its public methods are called by the host to create,
    /// load, read back and save a method.
    /// </summary>
    public class MethodEditorView : UserControl
    {
        /// <summary>
        /// The method being edited; New2017, SetData2017 and the load methods replace it, and
        /// GetData2017 writes into it and returns this same instance.
        /// </summary>
        private LcTriPlusII2017MethodData m_methodData;

        /// <summary>
        /// Backing field for the VirtualInstrumentManager property; read it only through that
        /// property so the manager is created and initialized first.
        /// </summary>
        private VirtualInstrumentManager m_virtualInstrumentManager;
        /// <summary>
        /// Module-selection control, null until AddEditSamplerModuleCtrl creates it.
        /// </summary>
        private SelectModulesCtrl2017 selectModulesCtrl2;
        /// <summary>
        /// Parameters control, null until a method name can be derived from the working mode;
        /// CanbeSaved and Has_UserAlreadyClicked_ButtonNewMethod test it for null.
        /// </summary>
        private LcMethodEditorMethodCtrl lcMethodEditorMethodCtrl;
        /// <summary>
        /// Created on first use in LoadMethodTemplate and reused, with Initialize2017 called again
        /// before each showing.
        /// </summary>
        private LoadTemplateDialog m_TemplateDialog;
        /// <summary>
        /// Created on first use in SaveMethodTemplate and reused for every save.
        /// </summary>
        private SaveTemplateDialog m_SaveTemplateDialog;
        /// <summary>
        /// Created on first use in PrepareLoadCustomMethod and reused afterwards.
        /// </summary>
        private OpenFileDialog openFileDialog;

        private TableLayoutPanel tableLayoutPanel;
        private Panel panelTop;
        private Label labelTop;
        private Panel panelBottom;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel;
        private Timer timer;
        private TableLayoutPanel tableLayoutPanel1;
        private TabControl tabControl;
        private TabPage tabPage1;
        private GroupBox groupBox1;
        private CheckBox checkBoxEnablePrepAhead;
        private Label label1;
        private TextBox minimumWaitTimeAfterInjection;
        private IContainer components = null;

        private int tableLayoutPanelWidth = 0;
        /// <summary>
        /// While true, timer ticks return at once without polling status.
        /// </summary>
        private bool m_Init = false;
        private System.Drawing.Size tabPageSize = new System.Drawing.Size();

        private DirectControlCommandManager m_directControlCommandManager;


        public const string ControlID_InstrumentMethodSetup = "InstrumentMethodSetup";
        public const string ControlID_SelectModules = "SelectModules";
        public const string ControlID_General = "General";
        public const string ControlID_Washes = "Washes";
        public const string ControlID_Sync = "Sync";
        public const string ControlID_SecondInjectorPort = "SecondInjectorPort";
        public const string ControlID_Enrichment = "Enrichment";
        public const string ControlID_Advanced = "Advanced";
        public const string ControlID_CoolTray = "CoolTray";
        // High Speed Method 
        public const string ControlID_HSMethodGeneral = "HSMethodGeneral";
        public const string ControlID_HSSyringe = "HSSyringe";
        public const string ControlID_HSWashes = "HSWashes";
        public const string ControlID_HSSync = "HSSync";
        public const string ControlID_HSAdvanced = "HSAdvanced";
        // SPME/Supersonic Method
        public const string ControlID_SPMEMethodGeneral = "SPMEMethodGeneral";
        public const string ControlID_SPMEFiberConditioning = "SPMEFiberConditioning";
        public const string ControlID_SPMEWashes = "SPMEWashes";
        // SPME Arrow Method
        public const string ControlID_SPMEArrowMethodGeneral = "SPMEArrowMethodGeneral";
        public const string ControlID_SPMEArrowFiberConditioning = "SPMEArrowFiberConditioning";
        public const string ControlID_SPMEArrowWashes = "SPMEArrowWashes";
        // IT-EX Method
        public const string ControlID_ITEXMethodGeneral = "ITEXMethodGeneral";
        public const string ControlID_ITEXSyringe = "ITEXSyringe";
        public const string ControlID_ITEXSync = "ITEXSync";

        // Custom Method Tab
        public const string ControlID_CustomMethod = "CustomMethod";
        public const string ControlID_TabPage = "tabPage";

        /// <summary>
        /// Handed to the instrument manager and the direct control manager when they are created,
        /// and used in log lines. Those managers keep the object that was assigned when they were
        /// built.
        /// </summary>
        public AppEnvironment AppEnvironment = new AppEnvironment();
        /// <summary>
        /// Decides whether timer_Tick switches the timer back on after each poll.
        /// </summary>
        private bool m_IsAutoUpdate = true;
        private bool m_IsAlive = false;
        private bool m_InitRefresh = false;
        /// <summary>
        /// Unsaved-changes flag. The check box, accepted key presses and a parameter transfer set
        /// it; SetData2017 and GetData2017 clear it.
        /// </summary>
        private bool m_IsModified = false;
        private bool isSubscribed = false;
        /// <summary>
        /// Caption of the message box opened by double-clicking the status strip.
        /// </summary>
        private string DeviceName = "Autosampler";

        #region Constructor, Destructor and dependent properties

        public MethodEditorView()
        {
            try
            {
                InitializeComponent();
                // The rows' styles belong to the table's layout resources, which Mono does not apply
                // (LayoutSettings): top and bottom panels keep their heights, the editor takes the rest.
                for (int row = tableLayoutPanel.RowStyles.Count; row < tableLayoutPanel.RowCount; row++)
                    tableLayoutPanel.RowStyles.Add(row == 1 ? new RowStyle(SizeType.Percent, 100) : new RowStyle(SizeType.Absolute, tableLayoutPanel.GetControlFromPosition(0, row).Height));
                // Docking is set in code so the view and both tables fill their parents whatever
                // the resources set.
                tableLayoutPanel.Dock = DockStyle.Fill;
                tableLayoutPanel1.Dock = DockStyle.Fill;
                Dock = DockStyle.Fill;

                // ResizeRedraw together with the Resize handler repaints the whole control after
                // every size change.
                ResizeRedraw = true;
                Resize += MethodEditorView_Resize;

                tableLayoutPanelWidth = tableLayoutPanel.Width;
                tabPageSize = tabControl.TabPages[0].Size;

                // The timer stays off until EnableTimer_TriPlusIIStatusData_AutoUpdate is called.
                timer.Tick += timer_Tick;
                timer.Enabled = false;
            }
            catch (Exception e) { LogUtility.LogError(e); }
        }

        /// <summary>
        /// Only this control subscribes the handler, so sender is the view itself and the cast does
        /// not yield null.
        /// </summary>
        private void MethodEditorView_Resize(object sender, EventArgs e)
        {
            var control = sender as Control;
            control.Refresh();
        }

        /// <summary>
        /// The finalizer logs and calls Shutdown, which only stops the timer.
        /// </summary>
        ~MethodEditorView()
        {
            LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + " - ~MethodEditorView()");
            Shutdown();
        }

        /// <summary>
        /// Created on first read, set up for direct access to a local server without the net
        /// service, then initialized once. Later reads return the same instance.
        /// </summary>
        private VirtualInstrumentManager VirtualInstrumentManager
        {
            get
            {
                if (m_virtualInstrumentManager == null)
                {
                    m_virtualInstrumentManager = new VirtualInstrumentManager();
                    m_virtualInstrumentManager.AppEnvironment = AppEnvironment;
                    m_virtualInstrumentManager.IsDirectAccessServer = true;
                    m_virtualInstrumentManager.IsUseNetService = false;
                    m_virtualInstrumentManager.VirInstService = null;
                    m_virtualInstrumentManager.ServerName = "localhost";
                    m_virtualInstrumentManager.Initialize();
                }
                return m_virtualInstrumentManager;
            }
        }

        

        /// <summary>
        /// True once a parameters control exists, which means a working mode has produced a method
        /// name, not merely that a button was pressed.
        /// </summary>
        public bool Has_UserAlreadyClicked_ButtonNewMethod()
        {
            return lcMethodEditorMethodCtrl != null;
        }

        /// <summary>
        /// Nothing changes if the user answers No. On Yes, both editor controls are torn down, the
        /// single module tab is rebuilt, and a fresh method is loaded through SetData2017, which
        /// also clears m_IsModified.
        /// </summary>
        public void New2017()
        {
            if (MessageBoxLostData())
            {
                tabControl.TabPages.Clear();

                if (selectModulesCtrl2 != null)
                {
                    // The handler is detached before disposal so the disposed control keeps no
                    // reference to this view.
                    selectModulesCtrl2.CreateNewMethodClicked -= new EventHandler(SelectModulesCtrl2_CreateNewMethodClicked);
                    selectModulesCtrl2.Dispose();
                    selectModulesCtrl2 = null;
                }
                if (lcMethodEditorMethodCtrl != null)
                {
                    lcMethodEditorMethodCtrl.Dispose();
                    lcMethodEditorMethodCtrl = null;
                }

                // Must come before SetData2017, which calls selectModulesCtrl2 without a null
                // check.
                AddEditSamplerModuleCtrl();

                TriPlusIIInstrumentData triPlusIIInstrumentData = VirtualInstrumentManager.TriPlusIIInstrumentData;
                LcTriPlusII2017MethodDataFactory factory = new LcTriPlusII2017MethodDataFactory();
                m_methodData = factory.Create(VirtualInstrumentManager.GetOfflineClientConfigurationAsXml());
                SetData2017(m_methodData);
            }
        }

        /// <summary>
        /// Builds a new module selector on every call, wires its CreateNewMethodClicked, and
        /// replaces all tabs with one "Method" page.
        /// </summary>
        public void AddEditSamplerModuleCtrl()
        {
            selectModulesCtrl2 = new SelectModulesCtrl2017();

            selectModulesCtrl2.Clear();
            selectModulesCtrl2.CreateNewMethodClicked += new EventHandler(SelectModulesCtrl2_CreateNewMethodClicked);

            TabPage newPage = new TabPage("Method");
            newPage.Controls.Add(selectModulesCtrl2);

            selectModulesCtrl2.Dock = DockStyle.Fill;

            tabControl.TabPages.Clear();
            tabControl.TabPages.Add(newPage);

            Width = 660;
        }

        /// <summary>
        /// Copies the selected modules into the current method, then builds the parameters with
        /// transfer on so the module addresses reach the method parameters.
        /// </summary>
        private void SelectModulesCtrl2_CreateNewMethodClicked(object sender, EventArgs e)
        {
            selectModulesCtrl2.GetData2017(m_methodData);
            CreateLcMethodEditorMethodCtrl(m_methodData, true);
        }

        /// <summary>
        /// Does nothing when the working mode gives no method name, which leaves the current tabs
        /// as they are. Otherwise it replaces all tabs with a "Parameters" page. With
        /// transferComboboxfields, it writes six module addresses into the parameter collection and
        /// stores it back before the editor packet and description are read, so the editor shows
        /// the transferred values.
        /// </summary>
        private void CreateLcMethodEditorMethodCtrl(LcTriPlusII2017MethodData methodData, bool transferComboboxfields)
        {
            string methodName = methodData.GetMethodNameFromWorkingMode();
            if (methodName != null)
            {
                lcMethodEditorMethodCtrl = new LcMethodEditorMethodCtrl();
                // This local shadows the designer's tabPage1 field; the designer page is removed
                // by the Clear below.
                TabPage tabPage1 = new TabPage("Parameters");
                tabPage1.Controls.Add(lcMethodEditorMethodCtrl);

                lcMethodEditorMethodCtrl.Dock = DockStyle.Fill;
                tabControl.TabPages.Clear();
                tabControl.TabPages.Add(tabPage1);

                if (methodName != null)
                {
                    using (var offlineClient = new OfflineClientDriverHelper(methodData))
                    {
                        if (transferComboboxfields)
                        {
                            // Flagged as modified because the transferred addresses are not yet
                            // saved in the method.
                            m_IsModified = true;
                            var parameterCollection = offlineClient.GetMethodParameters(methodData.GetMethodNameFromWorkingMode());
                            // "injector" and "injectLC" both take the injector module address.
                            // SetParameter skips an empty address or a parameter the method lacks,
                            // so working modes with fewer parameters still load.
                            SetParameter(methodData.GetMethodNameFromWorkingMode(), parameterCollection, "injector", methodData.Injector_Module.Address);
                            SetParameter(methodData.GetMethodNameFromWorkingMode(), parameterCollection, "tool", methodData.Syringe_Module.Address);
                            SetParameter(methodData.GetMethodNameFromWorkingMode(), parameterCollection, "waitForSoftwareReadyInputSignal", methodData.PrepAheadInputSignals.Address);
                            SetParameter(methodData.GetMethodNameFromWorkingMode(), parameterCollection, "cooledStack", methodData.CooledTrayModule.Address);
                            SetParameter(methodData.GetMethodNameFromWorkingMode(), parameterCollection, "injectLC", methodData.Injector_Module.Address);
                            SetParameter(methodData.GetMethodNameFromWorkingMode(), parameterCollection, "liquidChromatograph", methodData.Chromatograph_Module.Address);
                            // The collection is written back under the method name before the
                            // configuration packet is requested.
                            offlineClient.SetMethodParameters(methodName, parameterCollection);
                        }
                        var userControlDataPacket = offlineClient.GetMethodEditorConfigurationPacket(methodName);
                        lcMethodEditorMethodCtrl.SetMethodEditorConfigurationPackets(userControlDataPacket);

                        string description = offlineClient.GetMethodDescription(methodName);
                        lcMethodEditorMethodCtrl.SetDescriptionText(description);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces one named parameter with a module reference built from an address. An empty
        /// address or a missing parameter only leads to a debug log. The Uri is built before
        /// HasParameter is checked, so a non-empty address that is not an absolute URI throws
        /// UriFormatException to the caller even when the parameter does not exist.
        /// </summary>
        private void SetParameter(string methodName, Telbezo.Palplus.Integration.Driver.ParameterCollection parameterCollection, string parameterName, string uri)
        {
            if (!string.IsNullOrEmpty(uri))
            {
                Telbezo.Palplus.Integration.Driver.Implementation.ModuleReference module = Telbezo.Palplus.Integration.Driver.Implementation.ModuleReference.FromAddress(new Uri(uri));
                if (parameterCollection.HasParameter(parameterName))
                {
                    LogUtility.LogMessage("In method " + methodName + " parameter " + parameterName + " DOES exist.", LogUtility.Log.MessageType.Debug);
                    parameterCollection.SetValue(parameterName, (Telbezo.Palplus.Integration.Driver.IModuleReference)module);
                }
                else
                {
                    LogUtility.LogMessage("In method " + methodName + " parameter " + parameterName + " does NOT exist.", LogUtility.Log.MessageType.Debug);
                }
            }
            else
            {
                LogUtility.LogMessage("In method " + methodName + " parameter " + parameterName + " cannot bet set to empty string", LogUtility.Log.MessageType.Debug);
            }
        }

        /// <summary>
        /// Four connection states are read, but only IsConnected decides anything. When connected,
        /// a fresh method is built and shown without parameter transfer. Unlike SetData2017, this
        /// does not refresh the prep-ahead fields or clear m_IsModified. The editor tabs, the
        /// settings group and the out value all follow the connection state.
        /// </summary>
        public void NewData2017(out bool uiControlsEnabled)
        {
            bool instrumentalive = VirtualInstrumentManager.IsInstrumentAlive();
            bool serverAlive = VirtualInstrumentManager.IsServerAlive();
            bool IsConnected = VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsConnected();
            bool IsLogicalConnected = VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsLogicalConnected();

            if (IsConnected)
            {
                TriPlusIIInstrumentData triPlusIIInstrumentData = VirtualInstrumentManager.TriPlusIIInstrumentData;
                LcTriPlusII2017MethodDataFactory factory = new LcTriPlusII2017MethodDataFactory();
                m_methodData = factory.Create(VirtualInstrumentManager.GetOfflineClientConfigurationAsXml());
                selectModulesCtrl2.SetData2017(m_methodData, triPlusIIInstrumentData);
                CreateLcMethodEditorMethodCtrl(m_methodData, false);
            }

            tabControl.Enabled = IsConnected;
            groupBox1.Enabled = IsConnected;
            uiControlsEnabled = IsConnected;
        }

        /// <summary>
        /// Shows an existing method. Assigning Checked raises CheckedChanged only when the value
        /// changes, and that handler sets m_IsModified, which is why the flag is cleared
        /// afterwards. The parameters are rebuilt without transfer, so the stored module addresses
        /// are kept.
        /// </summary>
        public void SetData2017(LcTriPlusII2017MethodData methodData)
        {
            m_methodData = methodData;

            checkBoxEnablePrepAhead.Checked = m_methodData.EnablePrepAhead;
            // Two decimals in the invariant culture, for example 1.5 shows as "1.50".
            minimumWaitTimeAfterInjection.Text = m_methodData.MinimumWaitTimeAfterInjection.ToString("0.00", CultureInfo.InvariantCulture);

            // Set here as well because CheckedChanged does not fire when the loaded value equals
            // the current check state.
            minimumWaitTimeAfterInjection.Enabled = checkBoxEnablePrepAhead.Checked;

            // Cleared after the field assignments, since they may have set the flag through the
            // check box event.
            m_IsModified = false;

            // Needs selectModulesCtrl2 to exist already.
            TriPlusIIInstrumentData triPlusIIInstrumentData = VirtualInstrumentManager.TriPlusIIInstrumentData;
            selectModulesCtrl2.SetData2017(m_methodData, triPlusIIInstrumentData);
            CreateLcMethodEditorMethodCtrl(m_methodData, false);

            // Only the first call creates the direct control manager; later calls keep it.
            InitDirectControlCommandManager();
        }

        /// <summary>
        /// Writes the view back into m_methodData in this order: prep-ahead flag, wait time, module
        /// choices, then the parameter packet saved through the offline client, whose parameter
        /// collection is read back and stored. lcMethodEditorMethodCtrl must not be null, and
        /// CanbeSaved checks that first. The dirty flag is cleared and the same instance as
        /// m_methodData is returned.
        /// </summary>
        public LcTriPlusII2017MethodData GetData2017()
        {
            m_methodData.EnablePrepAhead = checkBoxEnablePrepAhead.Checked;
            {
                decimal value = 0;
                // Parsed with the invariant culture. Text that does not parse, such as "" or ".",
                // falls back to 1.0.
                if (decimal.TryParse(minimumWaitTimeAfterInjection.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                {
                    m_methodData.MinimumWaitTimeAfterInjection = value;
                }
                else
                {
                    m_methodData.MinimumWaitTimeAfterInjection = 1.0M;
                }
            }

            selectModulesCtrl2.GetData2017(m_methodData);
            Telbezo.Palplus.Integration.Driver.Controls.UserControlDataPacket mainUserControlDataPacket = lcMethodEditorMethodCtrl.GetMethodEditorConfigurationPackets();

            using (var offlineClient = new OfflineClientDriverHelper(m_methodData))
            {
                // The packet is saved before the parameters are read back, so the collection
                // stored below is read after the edits were passed to the helper.
                offlineClient.Save(mainUserControlDataPacket);

                Telbezo.Palplus.Integration.Driver.ParameterCollection parameterCollection = offlineClient.GetMethodParameters(m_methodData.GetMethodNameFromWorkingMode());
                m_methodData.SetParameterCollection(parameterCollection);
            }
            m_IsModified = false;

            return m_methodData;
        }

        #endregion Constructor, Destructor and dependent properties

        /// <summary>
        /// Gets the method names for each working mode from a fresh method, then shows the template
        /// dialog. After OK, a selected File or Template is loaded from disk and shown through
        /// SetData2017, which clears the dirty flag. A selected Method is copied from the dialog
        /// with its name and working mode and rebuilt with parameter transfer, which sets the flag.
        /// Cancel or any other item type changes nothing, and exceptions are logged and swallowed.
        /// </summary>
        public void LoadMethodTemplate()
        {
            try
            {
                LcTriPlusII2017MethodDataFactory factory = new LcTriPlusII2017MethodDataFactory();
                LcTriPlusII2017MethodData methodData = factory.Create(VirtualInstrumentManager.GetOfflineClientConfigurationAsXml());

                List<KeyValuePair<eWorkingMode, string>> methodNamesByWorkingMode = new List<KeyValuePair<eWorkingMode, string>>();
                using (var offlineClient = new OfflineClientDriverHelper(methodData))
                {
                    methodNamesByWorkingMode = offlineClient.GetMethodNamesByWorkingMode();
                }

                if (m_TemplateDialog == null)
                {
                    m_TemplateDialog = new LoadTemplateDialog();
                    m_TemplateDialog.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                { }
                // Re-initialized on every call, so a reused dialog shows the current instrument
                // and method list.
                TriPlusIIInstrumentData triPlusIIInstrumentData = VirtualInstrumentManager.TriPlusIIInstrumentData;
                m_TemplateDialog.Initialize2017(methodData, triPlusIIInstrumentData, methodNamesByWorkingMode, true, false);
                m_TemplateDialog.ShowDialog();

                if (m_TemplateDialog.DialogResult == DialogResult.OK)
                {
                    // Must be a File or Template
                    if (m_TemplateDialog.TemplateCtrl.GetSelectedItemType() == TemplateCtrl.SelectedItemType.File || m_TemplateDialog.TemplateCtrl.GetSelectedItemType() == TemplateCtrl.SelectedItemType.Template)
                    {
                        string filename = m_TemplateDialog.TemplateCtrl.GetFilePath();

                        LogUtility.LogMessage("MethodEditorManager:LoadMethodTemplate - Template file name:" + filename);

                        if (!string.IsNullOrEmpty(filename))
                        {
                            bool status;
                            LcTriPlusII2017MethodData loadedMethod = MethodUtility.Load<LcTriPlusII2017MethodData>(filename, out status);
                            // A failed load leaves the current method and view untouched.
                            if (status)
                            {
                                m_methodData = loadedMethod;
                                SetData2017(m_methodData);
                            }
                        }
                    }
                    else if (m_TemplateDialog.TemplateCtrl.GetSelectedItemType() == TemplateCtrl.SelectedItemType.Method)
                    {
                        // must be a Method
                        m_TemplateDialog.LcmspMethodConfigurationCtrl.GetData2017(methodData);
                        methodData.MethodName = m_TemplateDialog.TemplateCtrl.GetSelectedText();
                        methodData.WorkingMode = m_TemplateDialog.TemplateCtrl.GetSelectedWorkingMode();
                        m_methodData = methodData;

                        // The prep-ahead fields are not refreshed on this path, unlike the file
                        // path above.
                        selectModulesCtrl2.SetData2017(m_methodData, VirtualInstrumentManager.TriPlusIIInstrumentData);
                        CreateLcMethodEditorMethodCtrl(m_methodData, true);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
            }
        }

        /// <summary>
        /// Reads the view through GetData2017 before the dialog opens, so m_IsModified is cleared
        /// even when the user cancels. The boolean returned by Save is not checked here; failures
        /// are only logged inside Save.
        /// </summary>
        public void SaveMethodTemplate()
        {
            try
            {
                if (m_SaveTemplateDialog == null)
                {
                    m_SaveTemplateDialog = new SaveTemplateDialog();
                    m_SaveTemplateDialog.DeviceName = ResourceUtility.GetString("General_DeviceName");
                    m_SaveTemplateDialog.StartPosition = FormStartPosition.CenterScreen;
                }
                m_methodData = GetData2017();
                m_SaveTemplateDialog.Initialize2017(m_methodData.WorkingMode);
                m_SaveTemplateDialog.ShowDialog();
                if (m_SaveTemplateDialog.DialogResult == DialogResult.OK)
                {
                    string filename = m_SaveTemplateDialog.GetData();
                    Save(filename, m_methodData);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Returns true only when the directory step and MethodUtility.Save both succeed. A false
        /// result from MethodUtility.Save is turned into an IOException, which this method catches
        /// itself. Like any other exception, it is logged and turned into false, so no exception
        /// reaches the caller.
        /// </summary>
        public bool Save(string fileName, LcTriPlusII2017MethodData lcTriPlusII2017MethodData)
        {
            try
            {
                string directoryName = Path.GetDirectoryName(fileName);
                FileUtility.CreateDirectory(directoryName);

                if (!MethodUtility.Save<LcTriPlusII2017MethodData>(fileName, lcTriPlusII2017MethodData))
                {
                    LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + "MethodEditorManager:Save() - Can't save data");
                    throw new IOException(ResourceUtility.GetString("Manager_CannotSaveData"));
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns early when no text was obtained, whether the user cancelled, the read failed or
        /// the file is empty. Otherwise a fresh method takes the current module choices and the
        /// name returned by LoadMethodOrScript, then is rebuilt with parameter transfer. The
        /// prep-ahead fields are left as they are.
        /// </summary>
        public void LoadCustomMethod()
        {
            try
            {
                string filedata = PrepareLoadCustomMethod();
                if (string.IsNullOrEmpty(filedata)) return;

                LcTriPlusII2017MethodDataFactory factory = new LcTriPlusII2017MethodDataFactory();
                LcTriPlusII2017MethodData methodData = factory.Create(VirtualInstrumentManager.GetOfflineClientConfigurationAsXml());

                selectModulesCtrl2.GetData2017(methodData);
                string methodName = null;

                using (var offlineClient = new OfflineClientDriverHelper(methodData))
                {
                    methodName = offlineClient.LoadMethodOrScript(filedata, true);
                    methodData.MethodName = methodName;
                }
                m_methodData = methodData;
                CreateLcMethodEditorMethodCtrl(m_methodData, true);
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
            }
        }

        /// <summary>
        /// Shows a file dialog that starts in Data\Custom under the startup path and filters for
        /// .cyc files. Returns the file text, or "" on cancel or on any exception.
        /// </summary>
        public string PrepareLoadCustomMethod()
        {
            try
            {
                if (openFileDialog == null)
                {
                    openFileDialog = new OpenFileDialog();
                    openFileDialog.FileName = "";

                    openFileDialog.Filter = "TriPlus Instrument Method files (*.cyc)|*.cyc|All files (*.*)|*.*";
                    openFileDialog.RestoreDirectory = true;
                    openFileDialog.InitialDirectory = GenericUtilities.StartupPath + "\\Data\\Custom";
                }

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return FileUtility.ReadStringFromFile(openFileDialog.FileName);
                }
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
            }
            return "";
        }

        /// <summary>
        /// True for Yes and false for No; the answer is the only input.
        /// </summary>
        private bool MessageBoxLostData()
        {
            bool value = true;
            string message = ResourceUtility.GetString("Manager_LostData");
            if (MessageBox.Show(message, ResourceUtility.GetString("General_DeviceName"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                value = false;
            }
            return value;
        }

        /// <summary>
        /// Checks in order: a disabled module selector, then no parameters control, then the
        /// parameters control's validation text. The first failure sets errMsg and returns false;
        /// on success errMsg is left unchanged.
        /// </summary>
        public bool CanbeSaved(ref string errMsg)
        {
            bool value = true;

            StringBuilder warnings = new StringBuilder();

            if (selectModulesCtrl2.Enabled == false)
            {
                errMsg = Properties.Resources.Method_CannotCreateTriPlusRSHIsOffline;
                value = false;
            }
            else if (lcMethodEditorMethodCtrl == null)
            {
                errMsg = Properties.Resources.Method_ChooseWorkingMode;
                value = false;
            }
            else
            {
                string str = lcMethodEditorMethodCtrl.ValidateParameters();
                if (str != null)
                {
                    errMsg = str;
                    value = false;
                }
            }
            return value;
        }

        /// <summary>
        /// Modified when this view's own flag is set or when the parameters control, if there is
        /// one, reports its own changes.
        /// </summary>
        public bool IsModified2017()
        {
            bool value = false;

            value = m_IsModified || (lcMethodEditorMethodCtrl != null && lcMethodEditorMethodCtrl.IsModified2017());

            return value;
        }

        /// <summary>
        /// Only logs and stops the timer, so it can be called more than once; m_IsAutoUpdate keeps
        /// its value.
        /// </summary>
        public void Shutdown()
        {
            try
            {
                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + " - MethodEditorView::Shutdown()");
                timer.Enabled = false;
            }
            catch (Exception e) { LogUtility.LogError(e); }
        }

        /// <summary>
        /// Sets row 0 to a height of 0 or 31; the constructor ensures a RowStyle exists for each
        /// row.
        /// </summary>
        public void SetLabelTopvisible(bool visible)
        {
            if (visible == false) tableLayoutPanel.RowStyles[0].Height = 0f; else tableLayoutPanel.RowStyles[0].Height = 31f;
        }

        /// <summary>
        /// Shows or hides bottom status panel
        /// </summary>
        public void ShowBottomPanel(bool value)
        {
            // Sets row 2 to a height of 33 or 0.
            if (value)
            {
                tableLayoutPanel.RowStyles[2].Height = 33f;
            }
            else
            {
                tableLayoutPanel.RowStyles[2].Height = 0f;
            }
        }
        /// <summary>
        /// Gets current page control ID
        /// </summary>
        public string GetCurrentTabControlID()
        {
            // The pages built here hold one docked control, so this returns the module selector's
            // or parameters control's Name, or "" when no tab is selected or it is empty.
            if (tabControl.SelectedTab != null && tabControl.SelectedTab.Controls != null && tabControl.SelectedTab.Controls.Count > 0)
            {
                return tabControl.SelectedTab.Controls[0].Name;
            }
            return "";
        }

        #region Timer update

        /// <summary>
        /// Turns the timer on and lets every tick turn it back on.
        /// </summary>
        public void EnableTimer_TriPlusIIStatusData_AutoUpdate()
        {
            timer.Enabled = true;
            m_IsAutoUpdate = true;
        }

        /// <summary>
        /// Turns the timer off; a tick already running will not turn it back on.
        /// </summary>
        public void DisableTimer_TriPlusIIStatusData_AutoUpdate()
        {
            timer.Enabled = false;
            m_IsAutoUpdate = false;
        }

        /// <summary>
        /// The timer is stopped while UpdateStatus runs so a slow status read cannot queue more
        /// ticks. The interval is only set here, so the first tick comes after the Timer default of
        /// 100 ms and later ticks every 2000 ms. The lock is taken again in UpdateStatus, which is
        /// allowed because Monitor locks can be re-entered on the same thread.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            lock (this)
            {
                if (m_Init) return;
                timer.Enabled = false;
                timer.Interval = 2000;
                UpdateStatus();
                timer.Enabled = m_IsAutoUpdate;
            }
        }

        #endregion Timer update

        #region Status

        /// <summary>
        /// Joins the status message with the last error and shortens anything over 150 characters
        /// to its first 150 plus "...", so a 200-character text becomes 153 characters. Only the
        /// tooltip is updated, and exceptions are logged instead of thrown.
        /// </summary>
        public void UpdateStatus()
        {
            lock (this)
            {
                try
                {
                    if (VirtualInstrumentManager == null)
                    {
                        return;
                    }

                    TriPlusIIStatusData triPlusIIStatusData = GetStatus();
                    string statustext = triPlusIIStatusData.StatusMessage;
                    if (!string.IsNullOrEmpty(triPlusIIStatusData.LastError))
                    {
                        statustext += " - " + ResourceUtility.GetString("General_LastError") + ": " + triPlusIIStatusData.LastError;
                    }

                    if (statustext.Length > 150)
                    {
                        statustext = statustext.Substring(0, 150) + "...";
                    }

                    toolStripStatusLabel.ToolTipText = statustext;
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Each call reads the manager's current status object.
        /// </summary>
        private TriPlusIIStatusData GetStatus()
        {
            return VirtualInstrumentManager.TriPlusIIStatusData;
        }

        #endregion

        private void MethodEditorView_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
            }
        }

        /// <summary>
        /// Shows the tooltip text, which is already shortened to at most 150 characters plus "...".
        /// </summary>
        private void statusStrip1_DoubleClick(object sender, EventArgs e)
        {
            MessageBox.Show(this, toolStripStatusLabel.ToolTipText, DeviceName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Opens the method-parameters help page for the current method name, which is null when no
        /// method is loaded. Handled is set to true so the help request does not travel on to the
        /// parent.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            string methodName = m_methodData?.GetMethodNameFromWorkingMode();
            bool parameterTabIsSelected = false;
            bool descriptionTabIsSelected = false;

            if (lcMethodEditorMethodCtrl != null)
            {
                parameterTabIsSelected = lcMethodEditorMethodCtrl.IsParameterTabSelected();
                descriptionTabIsSelected = lcMethodEditorMethodCtrl.IsDescriptionTabSelected();
            }

            HelpUtility.Open_MethodParametersSetupPage_WithMethodName(this, methodName);

            hevent.Handled = true;
        }

        /// <summary>
        /// Created once and kept; SetData2017 is the caller.
        /// </summary>
        private void InitDirectControlCommandManager()
        {
            if (m_directControlCommandManager == null)
            {
                m_directControlCommandManager = new DirectControlCommandManager(this, VirtualInstrumentManager, AppEnvironment);
            }
        }

        /// <summary>
        /// Disposing components also disposes the timer, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and gets sizes, positions and texts from the resource file. Layout
        /// is suspended while building and resumed at the end. The status strip double-click, the
        /// check box change and the text box key press handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MethodEditorView));
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            panelTop = new System.Windows.Forms.Panel();
            labelTop = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tabControl = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            groupBox1 = new System.Windows.Forms.GroupBox();
            minimumWaitTimeAfterInjection = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            checkBoxEnablePrepAhead = new System.Windows.Forms.CheckBox();
            panelBottom = new System.Windows.Forms.Panel();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            timer = new System.Windows.Forms.Timer(components);
            tableLayoutPanel.SuspendLayout();
            panelTop.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tabControl.SuspendLayout();
            groupBox1.SuspendLayout();
            panelBottom.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(panelTop, 0, 0);
            tableLayoutPanel.Controls.Add(tableLayoutPanel1, 0, 1);
            tableLayoutPanel.Controls.Add(panelBottom, 0, 2);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // panelTop
            // 
            panelTop.BackColor = System.Drawing.Color.LightSteelBlue;
            panelTop.Controls.Add(labelTop);
            resources.ApplyResources(panelTop, "panelTop");
            panelTop.Name = "panelTop";
            resources.ApplyResources(labelTop, "labelTop");
            labelTop.Name = "labelTop";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(tabControl, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBox1, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabPage1);
            resources.ApplyResources(tabControl, "tabControl");
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Name = "tabPage1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(minimumWaitTimeAfterInjection);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(checkBoxEnablePrepAhead);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // minimumWaitTimeAfterInjection
            // 
            minimumWaitTimeAfterInjection.CausesValidation = false;
            resources.ApplyResources(minimumWaitTimeAfterInjection, "minimumWaitTimeAfterInjection");
            minimumWaitTimeAfterInjection.Name = "minimumWaitTimeAfterInjection";
            minimumWaitTimeAfterInjection.KeyPress += numericUpDownMinimumWaitTimeAfterInjection_KeyPress;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // checkBoxEnablePrepAhead
            // 
            resources.ApplyResources(checkBoxEnablePrepAhead, "checkBoxEnablePrepAhead");
            checkBoxEnablePrepAhead.Name = "checkBoxEnablePrepAhead";
            checkBoxEnablePrepAhead.UseVisualStyleBackColor = true;
            checkBoxEnablePrepAhead.CheckedChanged += checkBoxEnableSingleSampleOverlapping_CheckedChanged;
            // 
            // panelBottom
            // 
            panelBottom.Controls.Add(statusStrip1);
            resources.ApplyResources(panelBottom, "panelBottom");
            panelBottom.Name = "panelBottom";
            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel });
            statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            statusStrip1.Name = "statusStrip1";
            statusStrip1.ShowItemToolTips = true;
            statusStrip1.DoubleClick += statusStrip1_DoubleClick;
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.AutoToolTip = true;
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(toolStripStatusLabel, "toolStripStatusLabel");
            // 
            // MethodEditorView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "MethodEditorView";
            Load += MethodEditorView_Load;
            tableLayoutPanel.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panelBottom.ResumeLayout(false);
            panelBottom.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Also runs when SetData2017 changes Checked, which is why that method clears the flag
        /// afterwards. The wait-time box is enabled only while prep-ahead is checked.
        /// </summary>
        private void checkBoxEnableSingleSampleOverlapping_CheckedChanged(object sender, EventArgs e)
        {
            m_IsModified = true;
            minimumWaitTimeAfterInjection.Enabled = checkBoxEnablePrepAhead.Checked;
        }

        /// <summary>
        /// Filters typed characters only: digits, a single '.', and backspace (code 8) are accepted
        /// and mark the method modified. Everything else, including '-', is suppressed, so a
        /// negative value cannot be typed.
        /// </summary>
        private void numericUpDownMinimumWaitTimeAfterInjection_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A second '.' is rejected; for example, typing '.' into "1.5" is ignored.
            if (minimumWaitTimeAfterInjection.Text.Contains('.') && e.KeyChar == '.')
            {
                e.Handled = true;
                return;
            }

            if ('0' <= e.KeyChar && '9' >= e.KeyChar || e.KeyChar == '.' || e.KeyChar == 8)
            {
                m_IsModified = true;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
