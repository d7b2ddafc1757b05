/*
 * Static helpers that put up instrument-related windows on the caller's thread or on a new STA
 * thread. They cover a spinning progress form, the status monitor dialog, the 3D viewer and
 * terminal apps, and an instrument availability check. The viewer and terminal are launched
 * through a client driver built from configuration bytes fetched from the virtual instrument
 * service. The "OnNewThread" entry points copy their arguments into static fields before starting
 * the thread, and the thread body reads them back; a non-null static thread reference makes a
 * second launch return at once. Each opener first refuses, with an error box, when the virtual
 * instrument status is CommLost or NotReady.
 */
using System.Text;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Instrument;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Views;
using Brimerel.TriPlusII.Services;
using System;
using Brimerel.GCMS.Xcalibur;
using System.Threading;
using System.Security.Cryptography;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// All members are static, so every field below is shared by all callers and threads in the
    /// process.
    /// </summary>
    public class UIUtility
    {
        /// <summary>
        /// Created lazily by ShowProgressUI and disposed and nulled by HideProgressUI, so each
        /// show/hide pair works on a fresh form.
        /// </summary>
        private static SpinningProgressForm m_ProgressForm = null;
        /// <summary>
        /// Taken by ShowStatusMonitorThread and ShowStatusMonitor for the whole time a modal dialog
        /// is open, so a second caller of either blocks until that dialog closes.
        /// </summary>
        static private Object m_Lock = new Object();
        /// <summary>
        /// Handoff fields written by ShowStatusMonitorOnNewThread and read by
        /// ShowStatusMonitorThread.
        /// </summary>
        static private IntPtr m_hParent;
        /// <summary>
        /// ShowTerminalAppOnNewThread also writes this field and the two below, so a thread body
        /// reads whichever launcher wrote them last before it ran.
        /// </summary>
        static private VirtualInstrumentManager m_VirtualInstrumentManager;
        static private AppEnvironment m_AppEnvironment;
        static private string m_ParentID;
        static private bool m_isModal;
        static private bool m_isSingleton;
        static private string m_RouterAddress;
        /// <summary>
        /// Passed to GenericUtilities.GetDeviceName to build dialog captions and device names.
        /// </summary>
        static private int m_TriPlusType = 0;

        /// <summary>
        /// Non-null while a status monitor thread is running; ShowStatusMonitorOnNewThread returns
        /// early while it is set, and the thread body clears it when the dialog closes or the
        /// status check refuses.
        /// </summary>
        public static Thread m_StatusMonitorThread = null;

        /// <summary>
        /// Dialog owned by the status monitor thread; the thread body returns early while it is
        /// set.
        /// </summary>
        public static StatusMonitorDialog2 m_statusMonitorDialogThread = null;
        /// <summary>
        /// Modeless dialog kept between ShowStatusMonitor calls; each modeless call shuts down and
        /// disposes the previous one before building a new one.
        /// </summary>
        static private StatusMonitorDialog2 m_StatusMonitorDialog = null;

        /// <summary>
        /// Handle of the running terminal app; closed and cleared in ShowTerminalApp's finally
        /// block.
        /// </summary>
        static private IPalApp m_palApp = null;
        /// <summary>
        /// Handoff values for ShowTerminalAppThread, written by ShowTerminalAppOnNewThread.
        /// </summary>
        static private bool m_isConnected = false;
        static private bool m_isReadOnly = false;

        public static void ShowProgressUI()
        {
            // An existing form is reused, so calling this twice without HideProgressUI just shows
            // the same form again.
            if (UIUtility.m_ProgressForm == null)
            {
                UIUtility.m_ProgressForm = new SpinningProgressForm();
                UIUtility.m_ProgressForm.StartPosition = FormStartPosition.CenterScreen;
            }
            UIUtility.m_ProgressForm.Enabled = true;
            UIUtility.m_ProgressForm.Show();
            // Pumps pending messages so the form paints before the caller goes on to blocking work
            // on the same thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Requires a prior ShowProgressUI; with no form, the first line throws
        /// NullReferenceException. Nulling the field makes the next show create a new form.
        /// </summary>
        public static void HideProgressUI()
        {
            UIUtility.m_ProgressForm.Enabled = false;
            UIUtility.m_ProgressForm.Hide();
            UIUtility.m_ProgressForm.Close();
            UIUtility.m_ProgressForm.Dispose();
            UIUtility.m_ProgressForm = null;
        }

        /// <summary>
        /// Stores all arguments in the static handoff fields, then starts ShowStatusMonitorThread
        /// on a new thread with an STA apartment, which WinForms dialogs need.
        /// </summary>
        public static void ShowStatusMonitorOnNewThread(IntPtr hParent, VirtualInstrumentManager VirtualInstrumentManager, AppEnvironment AppEnvironment, string ParentID, bool isModal, bool isSingleton, string RouterAddress, int TriPlusType)
        {
            // A status monitor thread is already running, so the new arguments are dropped and
            // nothing is stored.
            if (m_StatusMonitorThread != null)
                return;

            m_hParent = hParent;
            m_VirtualInstrumentManager = VirtualInstrumentManager;
            m_AppEnvironment = AppEnvironment;
            m_ParentID = ParentID;
            m_isModal = isModal;
            m_isSingleton = isSingleton;
            m_RouterAddress = RouterAddress;
            m_TriPlusType = TriPlusType;

            // The thread reference is stored only after StartThread returns, and the thread body
            // later clears it.
            m_StatusMonitorThread = ThreadUtility.StartThread("ShowStatusMonitorThread", false, ApartmentState.STA, ShowStatusMonitorThread);
        }

        public static void ShowStatusMonitorThread()
        {
            lock (m_Lock)
            {
                try
                {
                    // A dialog that is already set means another body is showing one, so this call
                    // returns and leaves the thread field as it is.
                    if (m_statusMonitorDialogThread != null)
                        return;

                    string deviceName = "";
                    // For instance 2 or higher the ID is appended, e.g. InstanceID 3 gives
                    // "<device name> (3)". This name is only used as the message box caption; the
                    // dialog itself gets the plain name below.
                    if (m_AppEnvironment.InstanceID >= 2)
                    {
                        deviceName = GenericUtilities.GetDeviceName(m_TriPlusType) + " (" + m_AppEnvironment.InstanceID + ")";
                    }
                    else
                    {
                        deviceName = GenericUtilities.GetDeviceName(m_TriPlusType);
                    }

                    // With a null manager the status check is skipped and the dialog opens anyway.
                    if (m_VirtualInstrumentManager != null)
                    {
                        VirInstStatus virstatus = m_VirtualInstrumentManager.TriPlusIIStatusData.VirInstStatus;
                        if (virstatus == VirInstStatus.CommLost ||
                            virstatus == VirInstStatus.NotReady)
                        {
                            MessageBox.Show(ResourceUtility.GetString("Manager_CannotOpenStatusMonitor"), deviceName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Cleared here so that a later ShowStatusMonitorOnNewThread call can
                            // start a new thread.
                            m_StatusMonitorThread = null;
                            return;
                        }
                    }

                    if (m_statusMonitorDialogThread == null)
                    {
                        m_statusMonitorDialogThread = new StatusMonitorDialog2();
                        // TopMost keeps the dialog in front, because ShowDialog below is called
                        // without an owner window on this thread.
                        m_statusMonitorDialogThread.TopMost = true;
                        m_statusMonitorDialogThread.StartPosition = FormStartPosition.CenterScreen;
                        m_statusMonitorDialogThread.AppEnvironment = m_AppEnvironment;
                        m_statusMonitorDialogThread.VirtualInstrumentManager = m_VirtualInstrumentManager;
                        m_statusMonitorDialogThread.ParentID = m_ParentID;
                        m_statusMonitorDialogThread.IsSingleton = m_isSingleton;
                        m_statusMonitorDialogThread.DeviceName = GenericUtilities.GetDeviceName(m_TriPlusType);
                        m_statusMonitorDialogThread.Initialize();
                    }

                    // ShowDialog runs a message loop on this thread and blocks until the dialog
                    // closes, with m_Lock held the whole time.
                    m_statusMonitorDialogThread.ShowDialog();
                    
                    // Disposal has its own try, so a failure there is logged and both fields are
                    // still cleared below.
                    try
                    {
                        if (!m_statusMonitorDialogThread.IsDisposed)
                        {
                            LogUtility.LogMessage("UIUtility statusMonitorDialog.Dispose()");
                            m_statusMonitorDialogThread.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtility.LogError(ex);
                    }

                    // Clearing both fields lets the next launch create a new thread and dialog.
                    m_statusMonitorDialogThread = null;
                    m_StatusMonitorThread = null;
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and not rethrown, so the thread ends quietly.
                    LogUtility.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Runs on the caller's thread. With isModal it blocks until the dialog closes; otherwise
        /// it replaces the kept modeless dialog and returns. hParent is used only by the modeless
        /// path, as the owner.
        /// </summary>
        public static void ShowStatusMonitor(IntPtr hParent, VirtualInstrumentManager VirtualInstrumentManager, AppEnvironment AppEnvironment, string ParentID, bool isModal, bool isSingleton, string RouterAddress, int TriPlusType)
        {
            lock (m_Lock)
            {
                // Starts null on every call, so the modal path always builds a new dialog.
                StatusMonitorDialog2 statusMonitorDialog = null;

                try
                {
                    string deviceName = "";
                    if (AppEnvironment.InstanceID >= 2)
                    {
                        deviceName = GenericUtilities.GetDeviceName(TriPlusType) + " (" + AppEnvironment.InstanceID + ")";
                    }
                    else
                    {
                        deviceName = GenericUtilities.GetDeviceName(TriPlusType);
                    }

                    if (VirtualInstrumentManager != null)
                    {
                        VirInstStatus virstatus = VirtualInstrumentManager.TriPlusIIStatusData.VirInstStatus;
                        if (virstatus == VirInstStatus.CommLost ||
                            virstatus == VirInstStatus.NotReady)
                        {
                            MessageBox.Show(ResourceUtility.GetString("Manager_CannotOpenStatusMonitor"), deviceName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // Modal path: a new dialog is shown with ShowDialog while m_Lock is held, then
                    // disposed and dropped, so nothing outlives the call.
                    if (isModal)
                    {
                        if (statusMonitorDialog == null)
                        {
                            statusMonitorDialog = new StatusMonitorDialog2();
                            statusMonitorDialog.StartPosition = FormStartPosition.CenterScreen;
                            statusMonitorDialog.AppEnvironment = AppEnvironment;
                            statusMonitorDialog.VirtualInstrumentManager = VirtualInstrumentManager;
                            statusMonitorDialog.ParentID = ParentID;
                            statusMonitorDialog.IsSingleton = isSingleton;
                            statusMonitorDialog.DeviceName = GenericUtilities.GetDeviceName(TriPlusType);
                            statusMonitorDialog.Initialize();
                        }


                        statusMonitorDialog.ShowDialog();


                        try
                        {
                            if (!statusMonitorDialog.IsDisposed)
                            {
                                LogUtility.LogMessage("UIUtility statusMonitorDialog.Dispose()");
                                statusMonitorDialog.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtility.LogError(ex);
                        }

                        statusMonitorDialog = null;
                    }
                    else
                    {
                        // Modeless path: an earlier dialog is shut down (only if it was
                        // initialized) and disposed, so at most one modeless dialog exists.
                        if (m_StatusMonitorDialog != null)
                        {
                            if (m_StatusMonitorDialog.IsInit)
                            {
                                m_StatusMonitorDialog.Shutdown();
                            }

                            if (!m_StatusMonitorDialog.IsDisposed)
                            {
                                LogUtility.LogMessage("UIUtility m_StatusMonitorDialog.Dispose()");
                                m_StatusMonitorDialog.Dispose();
                            }
                            m_StatusMonitorDialog = null;
                        }


                        if (m_StatusMonitorDialog == null)
                        {
                            m_StatusMonitorDialog = new StatusMonitorDialog2();
                            m_StatusMonitorDialog.StartPosition = FormStartPosition.CenterScreen;
                            m_StatusMonitorDialog.AppEnvironment = AppEnvironment;
                            m_StatusMonitorDialog.VirtualInstrumentManager = VirtualInstrumentManager;
                            m_StatusMonitorDialog.ParentID = ParentID;
                            m_StatusMonitorDialog.IsSingleton = isSingleton;
                            m_StatusMonitorDialog.DeviceName = GenericUtilities.GetDeviceName(TriPlusType);
                            m_StatusMonitorDialog.Initialize();
                        }

                        // Control.FromHandle yields null when the handle is not a WinForms control
                        // of this process, in which case the form is shown without an owner.
                        m_StatusMonitorDialog.Hide();
                        m_StatusMonitorDialog.Show(Control.FromHandle(hParent));
                    }
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Builds a client driver from the service's configuration and starts the 3D viewer app
        /// through its launcher. It waits only until the app is ready for input, not until it
        /// exits.
        /// </summary>
        public static void ShowPAL3DViewerApp(VirtualInstrumentManager VirtualInstrumentManager, AppEnvironment AppEnvironment, int TriPlusType)
        {
            try
            {
                string deviceName = "";
                if (AppEnvironment.InstanceID >= 2)
                {
                    deviceName = GenericUtilities.GetDeviceName(TriPlusType) + " (" + AppEnvironment.InstanceID + ")";
                }
                else
                {
                    deviceName = GenericUtilities.GetDeviceName(TriPlusType);
                }

                if (VirtualInstrumentManager != null)
                {
                    VirInstStatus virstatus = VirtualInstrumentManager.TriPlusIIStatusData.VirInstStatus;
                    if (virstatus == VirInstStatus.CommLost ||
                        virstatus == VirInstStatus.NotReady)
                    {
                        // Uses the same resource message as the status monitor.
                        MessageBox.Show(ResourceUtility.GetString("Manager_CannotOpenStatusMonitor"), deviceName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The progress form and wait cursor cover the service call and driver creation,
                // which can take a while.
                ShowProgressUI();

                Cursor defaultCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                IPalPlusAppsLauncherService clientLauncher = null;
                try
                {
                    //Get the client configuration.
                    byte[] clientData = VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.GetClientConfiguration();
                    // The configuration bytes are turned into an exchange package, the package
                    // into a client driver, and the driver supplies the launcher service.
                    ExchangeDataPackage package = ExchangeDataPackage.FromByteArray(clientData);
                    IPalPlusDriver clientDriver = ScriptingFactory.CreateClientDriver(package);

                    clientLauncher = clientDriver.Services.GetService<IPalPlusAppsLauncherService>();
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }
                finally
                {
                    // Restoring the cursor and hiding the progress form in finally means a failed
                    // driver build does not leave them on screen.
                    Cursor.Current = defaultCursor;
                    HideProgressUI();
                }

                // A null launcher means the build threw (already logged) or the driver returned no
                // launcher service; the user gets no message.
                if (clientLauncher == null)
                    return;

                // If the viewer is already running, this returns without bringing it forward or
                // telling the user.
                if (clientLauncher.IsStarted(Pal3DViewerAppInfo.Name))
                {
                    return;
                }

                string info = string.Empty;
                // Incompatibility is only logged, with the text the launcher returns in info.
                if (!clientLauncher.CheckCompatibility(out info))
                {
                    LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + "Pal3DViewerAppInfo - clientLauncher.CheckCompatibility - " + info);
                    return;
                }

                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + " Pal3DViewerAppInfo Launch Begin");

                using (new WaitCursorBlock())
                {
                    // WaitForInputIdle inside the WaitCursorBlock keeps the wait cursor up until
                    // the app can take input.
                    clientLauncher.Start(Pal3DViewerAppInfo.Name).WaitForInputIdle();
                }

                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + " Pal3DViewerAppInfo Launch End");
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Terminal thread
        /// </summary>
        public static Thread m_ShowTerminalAppThread = null;

        /// <summary>
        /// Same pattern as ShowStatusMonitorOnNewThread: it refuses while a terminal thread exists,
        /// stores its arguments in static fields, and runs ShowTerminalAppThread on a new STA
        /// thread. Running on that thread keeps the caller from being blocked while the terminal
        /// stays open.
        /// </summary>
        public static void ShowTerminalAppOnNewThread(VirtualInstrumentManager VirtualInstrumentManager, AppEnvironment AppEnvironment, int TriPlusType, bool isConnected, bool isReadOnly)
        {
            if (m_ShowTerminalAppThread != null)
            {
                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + "m_ShowTerminalAppThread != null");
                return;
            }

            m_VirtualInstrumentManager = VirtualInstrumentManager;
            m_AppEnvironment = AppEnvironment;
            m_TriPlusType = TriPlusType;
            m_isConnected = isConnected;
            m_isReadOnly = isReadOnly;

            m_ShowTerminalAppThread = ThreadUtility.StartThread("ShowTerminalAppThread", false, ApartmentState.STA, ShowTerminalAppThread);
        }

        /// <summary>
        /// Reads the values stored by ShowTerminalAppOnNewThread.
        /// </summary>
        private static void ShowTerminalAppThread()
        {
            ShowTerminalApp(m_VirtualInstrumentManager, m_AppEnvironment, m_TriPlusType, m_isConnected, m_isReadOnly);
        }

        /// <summary>
        /// Blocks until the terminal app exits. Its finally block clears m_ShowTerminalAppThread on
        /// every exit path, including early returns and direct calls that did not start a thread.
        /// </summary>
        public static void ShowTerminalApp(VirtualInstrumentManager VirtualInstrumentManager, AppEnvironment AppEnvironment, int TriPlusType, bool isConnected, bool isReadOnly)
        {
            try
            {
                // A previous app handle only gets a log line; the launch goes on, and the field is
                // overwritten below.
                if (m_palApp != null)
                {
                    LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + "TerminalAppInfo palApp != null");
                }

                string deviceName = "";
                if (AppEnvironment.InstanceID >= 2)
                {
                    deviceName = GenericUtilities.GetDeviceName(TriPlusType) + " (" + AppEnvironment.InstanceID + ")";
                }
                else
                {
                    deviceName = GenericUtilities.GetDeviceName(TriPlusType);
                }

                if (VirtualInstrumentManager != null)
                {
                    VirInstStatus virstatus = VirtualInstrumentManager.TriPlusIIStatusData.VirInstStatus;
                    if (virstatus == VirInstStatus.CommLost ||
                        virstatus == VirInstStatus.NotReady)
                    {
                        MessageBox.Show(ResourceUtility.GetString("Manager_CannotOpenVirtualTerminal"), deviceName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                ShowProgressUI();

                Cursor defaultCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                IPalPlusAppsLauncherService clientLauncher = null;
                try
                {
                    //Get the client configuration.
                    byte[] clientData = VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.GetClientConfiguration();
                    ExchangeDataPackage package = ExchangeDataPackage.FromByteArray(clientData);
                    IPalPlusDriver clientDriver = ScriptingFactory.CreateClientDriver(package);

                    clientLauncher = clientDriver.Services.GetService<IPalPlusAppsLauncherService>();
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }
                finally
                {
                    Cursor.Current = defaultCursor;
                    HideProgressUI();
                }

                if (clientLauncher == null)
                    return;

                if (clientLauncher.IsStarted(TerminalAppInfo.Name))
                {
                    LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + "TerminalAppInfo clientLauncher.IsStarted(TerminalAppInfo.Name)");
                    return;
                }

                // With isConnected true, the method logs and returns without starting the
                // terminal.
                if (isConnected)
                {
                    LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + "TerminalAppInfo isConnected");
                    return;
                }

                string info = string.Empty;
                if (!clientLauncher.CheckCompatibility(out info))
                {
                    LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + "TerminalAppInfo clientLauncher.CheckCompatibility - " + info);
                    return;
                }

                try
                {
                    // A writable session first asks the service to mark the virtual terminal
                    // connected. If the service refuses, the user sees the maintenance-lock
                    // message; the finally below still runs on that return and calls
                    // SetVirtualTerminalConnected(false).
                    if (!isReadOnly)
                    {
                        if (!VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.SetVirtualTerminalConnected(true))
                        {
                            string msg = ResourceUtility.GetString("Manager_CannotGetMaintenanceLock");
                            MessageBox.Show(msg, deviceName);
                            return;
                        }
                    }

                    LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + " TerminalAppInfo is opened");

                    using (new WaitCursorBlock())
                    {
                        // The handle goes into the static field so that the finally block can
                        // close it.
                        m_palApp = clientLauncher.Start(TerminalAppInfo.Name);
                        m_palApp.WaitForInputIdle();
                    }
                    // WaitForFinish blocks until the terminal app exits, which is why the
                    // OnNewThread variant exists.
                    m_palApp.WaitForFinish();
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }
                finally
                {
                    // The connected flag is released whether the app finished normally or threw,
                    // but only for writable sessions, which are the only ones that set it.
                    if (!isReadOnly)
                    {
                        VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.SetVirtualTerminalConnected(false);
                    }
                    if (m_palApp != null)
                    {
                        // Closing and nulling the handle leaves the field empty for the next
                        // launch.
                        m_palApp.Close();
                        m_palApp = null;
                    }
                }

                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID + " ViewID:" + AppEnvironment.ViewID + " TerminalAppInfo is closed");
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            finally
            {
                // Clearing the thread reference here lets ShowTerminalAppOnNewThread start another
                // terminal.
                m_ShowTerminalAppThread = null;
            }
        }

        /// <summary>
        /// Temporary manager used only within a single CheckAvailability call; it is started there
        /// and shut down and nulled in its finally.
        /// </summary>
        static private TriPlusIIInstrumentManager m_instrument = null;
        /// <summary>
        /// Passes false for the autosampler edition check and returns true only for
        /// CheckAvailabilityResult.Success.
        /// </summary>
        public static bool CheckAvailability(AppEnvironment appEnvironment, TriPlusIIConfigurationData configData, VirtualInstrumentManager virtualInstrumentManager, out string information)
        {
            return UIUtility.CheckAvailability(appEnvironment, configData, virtualInstrumentManager, false, out information) == CheckAvailabilityResult.Success;
        }

        /// <summary>
        /// Chooses one of three ways to check the configured instrument and returns the result.
        /// information starts empty and is filled only by the two checks that take it as an out
        /// argument.
        /// </summary>
        public static CheckAvailabilityResult CheckAvailability(AppEnvironment appEnvironment, TriPlusIIConfigurationData configData, VirtualInstrumentManager virtualInstrumentManager, bool checkAutosamplerEditionCheck, out string information)
        {
            information = string.Empty;
            CheckAvailabilityResult result = CheckAvailabilityResult.Success;

            try
            {
                LogUtility.LogMessage("InstID:" + appEnvironment.InstID + " ViewID:" + appEnvironment.ViewID + " ConfigurationDialog:CheckAvailability - Try to check availability");

                string routerAddress = "";
                // The router address is "LC1" only in LC1 mode; every other mode gives "LC2".
                if (configData.InstrumentMode == eInstrumentMode.LC1)
                {
                    routerAddress = "LC1";
                }
                else
                {
                    routerAddress = "LC2";
                }

                // When a service proxy exists: if it is already connected to the same model at
                // this address and port, the result is Success with no further check; if it is
                // connected to something else, a separate local manager runs the check; otherwise
                // the proxy runs the check itself.
                if (virtualInstrumentManager != null && virtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy != null)
                {
                    LogUtility.LogMessage("InstID:" + appEnvironment.InstID + " ViewID:" + appEnvironment.ViewID + " Check using VirtualInstrumentManager");

                    if (virtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsSameModelConnected(configData.IPAddress.ToString(), configData.TCPPort, routerAddress))
                    {
                        result = CheckAvailabilityResult.Success;
                    }
                    else if (virtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsConnected())
                    {
                        m_instrument = new TriPlusIIInstrumentManager();
                        m_instrument.AppEnvironment = appEnvironment;
                        m_instrument.TriPlusType = configData.TriPlusType;
                        m_instrument.Startup();
                        result = m_instrument.CheckAvailability(configData.IPAddress, configData.TCPPort, routerAddress, checkAutosamplerEditionCheck, out information);
                    }
                    else
                    {
                        result = virtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.CheckAvailability(configData.IPAddress.ToString(), configData.TCPPort, routerAddress, checkAutosamplerEditionCheck, out information);
                    }
                }
                else
                {
                    // Without a proxy, a local manager is started and runs the check directly.
                    LogUtility.LogMessage("InstID:" + appEnvironment.InstID + " ViewID:" + appEnvironment.ViewID + " Check using new TriPlusIIInstrumentManager instance");

                    m_instrument = new TriPlusIIInstrumentManager();
                    m_instrument.AppEnvironment = appEnvironment;
                    m_instrument.TriPlusType = configData.TriPlusType;
                    m_instrument.Startup();
                    result = m_instrument.CheckAvailability(configData.IPAddress, configData.TCPPort, routerAddress, checkAutosamplerEditionCheck, out information);
                }
            }
            catch (Exception ex)
            {
                // Any exception gives Fail; only the message is logged, and information keeps
                // whatever value it already had.
                result = CheckAvailabilityResult.Fail;
                LogUtility.LogMessage("InstID:" + appEnvironment.InstID + " ViewID:" + appEnvironment.ViewID + " ConfigurationDialog:ConnectToInstrument - " + ex.Message);
            }
            finally
            {
                // Shutdown runs even after a failed check, and nulling the field means no manager
                // outlives the call.
                if (m_instrument != null)
                {
                    m_instrument.Shutdown();
                    m_instrument = null;
                }
            }

            return result;
        }

    }
}
