/*
 * Shows autosampler status in a StatusControl inside a panel by polling a VirtualInstrumentManager
 * on a WinForms timer. Callers set the public fields, including IsUseNetService and ServerName,
 * then call Initialize, which passes them to the manager and builds the device name. OnLoad starts
 * the timer at 100 ms. After that, each tick calls UpdateStatus every 2 s, and either hiding the
 * view or calling Shutdown stops the timer. UpdateStatus shows an UNKNOWN state as disconnected
 * and enables the toolbar buttons according to whether the instrument is alive.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Managers;

using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Views
{
    public partial class StatusDisplayView2 : UserControl
    {
        #region Public Attri
        public AppEnvironment AppEnvironment = new AppEnvironment();
        public bool IsDirectAccessServer = true;
        public TriPlusIIConfigurationData m_ConfigurationData = new TriPlusIIConfigurationData();
        public VirtualInstrumentManager VirtualInstrumentManager = new VirtualInstrumentManager();
        /// <summary>
        /// Passed to the manager by Initialize together with ServerName, so both must be set before
        /// that call.
        /// </summary>
        public bool IsUseNetService = true;
        public string ServerName = "localhost";
        public int OrgWidth = 0;
        public int OrgHeight = 0;
        #endregion
        private String DeviceName = "Autosampler";

        #region Constructors and Destructors

		public StatusDisplayView2()
		{
			//Create the UI elements
			this.InitializeComponent();

            //Initialize the use interface
            this.InitUI();

            this.ResizeRedraw = true;
            this.Resize += new System.EventHandler(this.StatusDisplay_Resize);
            // Records panel1's size after InitializeComponent has applied the resource layout,
            // before any resize.
            OrgWidth = this.panel1.Width;
            OrgHeight = this.panel1.Height;
            // Polling stays off until OnLoad enables the timer.
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            this.timer.Enabled = false;
            
		}
        /// <summary>
		/// Destructor for the StatusDisplayView object.
		/// </summary>
		~StatusDisplayView2()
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
        /// Hands all connection settings to the manager before calling the manager's Initialize,
        /// then builds the device name; for example InstanceID 2 gives the name followed by " (2)",
        /// while lower values give the bare name.
        /// </summary>
        public void Initialize()
        {
            VirtualInstrumentManager.AppEnvironment = AppEnvironment;
            VirtualInstrumentManager.IsDirectAccessServer = IsDirectAccessServer;
            VirtualInstrumentManager.IsUseNetService = IsUseNetService;
            VirtualInstrumentManager.ServerName = ServerName;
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

        /// <summary>
        /// Stops polling; a later visibility change runs OnVisibleChanged, which sets Enabled from
        /// Visible again.
        /// </summary>
        public void Shutdown()
        {
            timer.Enabled = false;
        }
        #endregion Public Functions

        #region Event Handling
        /// <summary>
        /// Registered on this view's own Resize, so sender is this view and Refresh repaints it.
        /// </summary>
        private void StatusDisplay_Resize(object sender, EventArgs e)
        {
            Control control = (Control)(sender);
            control.Refresh();
        }

        /// <summary>
        /// Re-enabling after UpdateStatus restarts the 2000 ms countdown from the end of this
        /// update.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            timer.Interval = 2000;
            timer.Enabled = false;
            UpdateStatus();
            timer.Enabled = true;
        }

        public void UpdateStatus()
        {
            TriPlusIIStatusData StatusData = GetStatus();
            // UNKNOWN is rewritten to NOT_CONNECTED with the localized disconnected message before
            // the control receives the data, so the control never displays UNKNOWN.
            if (StatusData.VirInstStatus == Brimerel.GCMS.Xcalibur.VirInstStatus.UNKNOWN)
            {
                StatusData.VirInstStatus = Brimerel.GCMS.Xcalibur.VirInstStatus.NOT_CONNECTED;
                StatusData.StatusMessage = ResourceUtility.GetString("General_Status_Disconnected");
            }
            statusControl.UpdateStatus(StatusData);
            // When alive, the terminal button follows IsDisableHandheldControl and the status-view
            // button is enabled only for TriPlusType 0; when not alive, all three buttons are
            // disabled.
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


            if ((StatusData.VirInstStatus == Brimerel.GCMS.Xcalibur.VirInstStatus.UNKNOWN) || (!StatusData.IsAlive))
            {
                timer.Interval = 2000;
            }
            else
            {
                timer.Interval = 2000;
            }
        }

        /// <summary>
        /// In the designer it returns before base.OnLoad; at run time the first status read comes
        /// 100 ms after load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.DesignMode) return;
			base.OnLoad(e);
            timer.Interval = 100;
            timer.Enabled = true;
        }

        /// <summary>
        /// Hiding the view stops polling and showing it starts polling again.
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
        }

        private TriPlusIIStatusData GetStatus()
        {
            return VirtualInstrumentManager.TriPlusIIStatusData;
        }

        #endregion Svc Functions

        private void toolStripButtonStatusView_Click(object sender, EventArgs e)
        {
            // Opens the status monitor through the new-thread launcher, passing the router address
            // read from the manager at click time and the configured TriPlusType.
            UIUtility.ShowStatusMonitorOnNewThread(new System.IntPtr(), VirtualInstrumentManager, AppEnvironment, "StatusDisplayView", false, false, VirtualInstrumentManager.RouterAddress(), m_ConfigurationData.TriPlusType);
        }

        private void toolStripButtonVirtualTerminal_Click(object sender, EventArgs e)
        {
            // The proxy is asked at click time whether a virtual terminal is already connected.
            UIUtility.ShowTerminalAppOnNewThread(VirtualInstrumentManager, AppEnvironment, m_ConfigurationData.TriPlusType, VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsVirtualTerminalConnected(), false);
        }

        private void toolStripButtonSamplerView_Click(object sender, EventArgs e)
        {
            UIUtility.ShowPAL3DViewerApp(VirtualInstrumentManager, AppEnvironment, m_ConfigurationData.TriPlusType);
        }
	}
}
