/*
 * Shows the status of one autosampler instance on a single tab by polling a
 * VirtualInstrumentManager with a WinForms timer and passing each result to a StatusControl.
 * Callers set AppEnvironment, IsDirectAccessServer and m_ConfigurationData, then call Initialize,
 * which hands these settings to the manager and builds the tab caption. OnLoad starts the timer at
 * 100 ms. Each tick calls UpdateStatus, which reads the manager's status object, updates the
 * control, enables or disables the three toolbar buttons and picks the next poll interval.
 * Visibility changes turn polling on and off, and the toolbar buttons open further windows through
 * UIUtility.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Managers;

using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Views
{
    public partial class StatusDisplayView : UserControl
    {
        public AppEnvironment AppEnvironment = new AppEnvironment();
        public bool IsDirectAccessServer = true;
        /// <summary>
        /// Its TriPlusType sets the caption and whether the status-view button can be enabled, and
        /// IsDisableHandheldControl decides the terminal button; assign it before Initialize, which
        /// reads TriPlusType.
        /// </summary>
        public TriPlusIIConfigurationData m_ConfigurationData = new TriPlusIIConfigurationData();
        public VirtualInstrumentManager VirtualInstrumentManager = new VirtualInstrumentManager();
        /// <summary>
        /// Default caption until Initialize replaces it; InitUI puts this default on the tab from
        /// the constructor.
        /// </summary>
        private String DeviceName = "Autosampler";

        #region Constructors and Destructors

		public StatusDisplayView()
		{
			//Create the UI elements
			this.InitializeComponent();

            //Initialize the use interface
            this.InitUI();
            this.ResizeRedraw = true;
            this.Resize += new System.EventHandler(this.StatusDisplay_Resize);
            // The designer enables the timer, so it is switched off here and polling begins only
            // when OnLoad runs.
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            this.timer.Enabled = false;

		}

        /// <summary>
		/// Destructor for the StatusDisplayView object.
		/// </summary>
		~StatusDisplayView()
		{
            try
            {
            }
            catch (Exception exception)
            {
                LogUtility.LogError(exception);
            }
		}
        #endregion Constructors and Destructors

        #region Public Functions
        /// <summary>
        /// Copies the environment and access mode into the manager before calling the manager's
        /// Initialize, then builds the caption; for example InstanceID 3 gives the device name
        /// followed by " (3)", while InstanceID 0 or 1 gives the bare name.
        /// </summary>
        public void Initialize()
        {
            VirtualInstrumentManager.AppEnvironment = AppEnvironment;
            VirtualInstrumentManager.IsDirectAccessServer = IsDirectAccessServer;
            VirtualInstrumentManager.Initialize();
            if (AppEnvironment.InstanceID >= 2)
            {
                DeviceName = GenericUtilities.GetDeviceName(m_ConfigurationData.TriPlusType) + " (" + AppEnvironment.InstanceID.ToString() + ")";
            }
            else
            {
                DeviceName = GenericUtilities.GetDeviceName(m_ConfigurationData.TriPlusType);
            }
        }
        #endregion Public Functions

        #region Event Handling
        /// <summary>
        /// Registered on this view's own Resize, so sender is this view; Refresh repaints it at
        /// once.
        /// </summary>
        private void StatusDisplay_Resize(object sender, EventArgs e)
        {
            Control control = (Control)(sender);
            control.Refresh();
        }

        /// <summary>
        /// Re-enabling after UpdateStatus restarts the countdown, so the next tick comes a full
        /// interval after this update ends; UpdateStatus overwrites the 2000 ms set here.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            timer.Interval = 2000;
            timer.Enabled = false;
            UpdateStatus();
            timer.Enabled = true;
        }

        /// <summary>
        /// The IsAlive check further down sets all three buttons again, so its result is what the
        /// toolbar finally shows.
        /// </summary>
        public void UpdateStatus()
        {
            TriPlusIIStatusData StatusData = GetStatus();
            statusControl.UpdateStatus(StatusData);
            if (StatusData.VirInstStatus == Brimerel.GCMS.Xcalibur.VirInstStatus.UNKNOWN)
            {
                this.toolStripButtonVirtualTerminal.Enabled = false;
                this.toolStripButtonSamplerView.Enabled = false;
                this.toolStripButtonStatusView.Enabled = false;
            }
            else
            {
                this.toolStripButtonVirtualTerminal.Enabled = true;
                this.toolStripButtonSamplerView.Enabled = true;
                if (m_ConfigurationData.TriPlusType == 0)
                {
                    this.toolStripButtonStatusView.Enabled = true;
                }
                else
                {
                    this.toolStripButtonStatusView.Enabled = false;
                }

            }
            // While the instrument answers, the terminal button follows IsDisableHandheldControl,
            // and the status-view button is enabled only for TriPlusType 0.
            if (StatusData.IsAlive)
            {
                this.toolStripButtonVirtualTerminal.Enabled = !m_ConfigurationData.IsDisableHandheldControl;
                this.toolStripButtonSamplerView.Enabled = true;
                if (m_ConfigurationData.TriPlusType == 0)
                {
                    this.toolStripButtonStatusView.Enabled = true;
                }
                else
                {
                    this.toolStripButtonStatusView.Enabled = false;
                }
            }
            else
            {
                this.toolStripButtonVirtualTerminal.Enabled = false;
                this.toolStripButtonSamplerView.Enabled = false;
                this.toolStripButtonStatusView.Enabled = false;
            }
            // Reapplied on every update, so the caption built by Initialize appears from the first
            // tick even though InitUI ran with the default.
            tabPageMain.Text = DeviceName;

            // Polls every 10 s while the status is UNKNOWN or not alive and every 2 s otherwise;
            // for example, IsAlive false gives 10000 ms whatever VirInstStatus holds.
            if ((StatusData.VirInstStatus == Brimerel.GCMS.Xcalibur.VirInstStatus.UNKNOWN) || (!StatusData.IsAlive))
            {
                timer.Interval = 10000;
            }
            else
            {
                timer.Interval = 2000;
            }
        }

        /// <summary>
        /// In the designer it returns before base.OnLoad, so neither Load handlers nor polling
        /// start there; at run time the first tick comes after 100 ms.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.DesignMode) return;
			base.OnLoad(e);
            timer.Interval = 100;
            timer.Enabled = true;
        }

        /// <summary>
        /// Polling follows visibility: hiding the view stops the timer, and showing it resumes with
        /// the last interval UpdateStatus chose.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.DesignMode)
            {
                return;
            }
            timer.Enabled = this.Visible;
        }
        #endregion	"Event Handling"

        #region Private Functions

        private void InitUI()
        {
            tabPageMain.Text = DeviceName;
        }

        private TriPlusIIStatusData GetStatus()
        {
            return VirtualInstrumentManager.TriPlusIIStatusData;
        }

        #endregion Svc Functions

        private void toolStripButtonStatusView_Click(object sender, EventArgs e)
        {
            // Passes a zero handle, the manager, the environment, the router address read from the
            // manager at click time, and the configured TriPlusType.
            UIUtility.ShowStatusMonitor(System.IntPtr.Zero, VirtualInstrumentManager, AppEnvironment, "StatusDisplayView", false, false, VirtualInstrumentManager.RouterAddress(), m_ConfigurationData.TriPlusType);
        }

        private void toolStripButtonVirtualTerminal_Click(object sender, EventArgs e)
        {
            // Asks the proxy at click time whether a virtual terminal is already connected and
            // passes that answer to the terminal launcher.
            UIUtility.ShowTerminalAppOnNewThread(VirtualInstrumentManager, AppEnvironment, m_ConfigurationData.TriPlusType, VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsVirtualTerminalConnected(), false);
        }

        private void toolStripButtonSamplerView_Click(object sender, EventArgs e)
        {
            UIUtility.ShowPAL3DViewerApp(VirtualInstrumentManager, AppEnvironment, m_ConfigurationData.TriPlusType);
        }
	}
}
