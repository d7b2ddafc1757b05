/*
 * Shows an instrument's scheduler state in a SchedulerStatusControl, fed by byte packages fetched
 * from the manager's service proxy. The caller assigns VirtualInstrumentManager, AppEnvironment,
 * DeviceName and ParentID, calls Initialize to set the title, and shows the form. OnLoad starts a
 * timer. The first tick runs Init, which registers ParentID as a status monitor when IsSingleton
 * is set and a proxy exists, then slows the timer to 2 s; later ticks decode new data and report
 * the client alive. Closing runs Shutdown, which stops the timer and undoes the registration, and
 * the tick, Init and Shutdown all lock on the form.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Brimerel.TriPlusII.Controls;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Managers;

using Brimerel.TriPlusII.Services;

namespace Brimerel.TriPlusII.Views
{
    public partial class StatusMonitorDialog2 :Form
    {
        public AppEnvironment AppEnvironment = new AppEnvironment();
        /// <summary>
        /// Has no default and must be assigned before the form loads; if it is null, Init's
        /// exception is logged, IsInit stays false, and each 100 ms tick retries.
        /// </summary>
        public VirtualInstrumentManager VirtualInstrumentManager;
        /// <summary>
        /// Key under which the dialog registers, reports itself alive and later unregisters, so it
        /// must not change between Init and Shutdown.
        /// </summary>
        public String ParentID = "StatusMonitorDialog2";
        public String DeviceName = "Autosampler";
        public int TriPlusType = 0;
        /// <summary>
        /// Set by Init once registration has run and cleared by Shutdown; it gates data fetching,
        /// the alive report and unregistering.
        /// </summary>
        public bool IsInit = false;
        /// <summary>
        /// When false, the dialog never registers with or reports to the proxy, but it still
        /// fetches data after Init.
        /// </summary>
        public bool IsSingleton = true;

        public StatusMonitorDialog2()
        {
            InitializeComponent();
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            this.timer.Enabled = false;
        }
        /// <summary>
        /// Only sets the window title from the localized caption and DeviceName, so DeviceName must
        /// be assigned first; registration waits for the first timer tick.
        /// </summary>
        public void Initialize()
        {
            try
            {
               LogUtility.LogMessage("InstID:" + AppEnvironment.InstID.ToString() + " ViewID:" + AppEnvironment.ViewID.ToString() + " StatusMonitorDialog2:Initialize()");

                this.Text = ResourceUtility.GetString("View_Text_StatusMonitor") + " - " + DeviceName;
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }

        }
        /// <summary>
        /// A second call finds IsInit false and only stops the timer again; holding the same lock
        /// as the tick keeps unregistering from running in the middle of a tick.
        /// </summary>
        public void Shutdown()
        {
            try
            {
                lock (this)
                {
                    LogUtility.LogMessage("InstID:" + AppEnvironment.InstID.ToString() + " ViewID:" + AppEnvironment.ViewID.ToString() + " StatusMonitorDialog2 - Shutdown()");

                    timer.Enabled = false;

                    if (IsInit)
                    {
                        if ((IsSingleton) && (VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy != null))
                        {
                            VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.SetStatusMonitorConnected(false);
                            VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.RemoveClientMonitor(ParentID, eMonitorType.StatusMonitor);
                        }
                        IsInit = false;
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        public Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.Forms.SchedulerStatusControl MainControl
        {
            get
            {
                return schedulerStatusControl;
            }
        }

        /// <summary>
        /// A null package leaves the display untouched; a decode or update failure is logged rather
        /// than thrown to the timer.
        /// </summary>
        public void SetData(byte[] data)
        {
            try
            {
                if (data!=null)
                {
                    Telbezo.Palplus.Integration.Driver.Controls.Collectors.ControlCollectorDataPackage dataPackage = Telbezo.Palplus.Integration.Driver.Controls.Collectors.ControlCollectorDataPackage.FromByteArray(data);
                    schedulerStatusControl.Update(dataPackage); 
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err); 
            }
        }
        /// <summary>
        /// Replaces the caption Initialize built; whichever of the two runs last decides the title.
        /// </summary>
        public string Title
        {
            set
            {
                this.Text = value;
            }
        } 
        /// <summary>
        /// Init runs on every tick but does work only until IsInit is set; its nested lock on the
        /// same object is taken again by the same thread, which Monitor allows.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                lock (this)
                {
                    Init();
                    // The finally below restarts the timer, also when fetching the data package
                    // or SetClientAlive throws, so polling continues.
                    timer.Enabled = false;
                    if ((IsInit) && (VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy != null))
                    {
                        // Fetches the current package from the proxy and hands it to SetData,
                        // which ignores null.
                        SetData(VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.GetSchedulerControlCollectorDataPackage());
                    }

                    if ((IsInit) && (IsSingleton) &&(VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy != null))
                    {
                        // Sent on each tick after registration, which is every 2 s once Init has
                        // changed the interval.
                        VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.SetClientAlive(ParentID);
                    } 
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);   
            }
            finally
            {
                timer.Enabled = true;
            }
    
        }

        /// <summary>
        /// base.OnLoad runs before the DesignMode check, so Load handlers also fire in the
        /// designer; at run time the first tick, and with it Init, comes after 100 ms.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID.ToString() + " ViewID:" + AppEnvironment.ViewID.ToString() + " StatusMonitorDialog2 - OnLoad Begin");

                base.OnLoad(e);
                if (this.DesignMode) return;

                timer.Interval = 100;
                timer.Enabled = true;

                LogUtility.LogMessage("InstID:" + AppEnvironment.InstID.ToString() + " ViewID:" + AppEnvironment.ViewID.ToString() + " StatusMonitorDialog2 - OnLoad End");
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
        }

        /// <summary>
        /// Wired in the designer, so closing by any route, including the OK button, runs Shutdown
        /// unless CanClose returns false.
        /// </summary>
        private void StatusMonitorDialog2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CanClose() == false)
            {
                e.Cancel = true; 
            }
            else
            {
                Shutdown();
            }
        }
        private bool CanClose()
        {
            return true;
        }
        /// <summary>
        /// The form is disabled during registration so it ignores input, and the finally re-enables
        /// it even when a proxy call throws. On success Init leaves the timer on at 2000 ms and
        /// sets IsInit whether or not it registered; an exception before that leaves IsInit false,
        /// so the next tick tries again.
        /// </summary>
        private void Init()
        {
            try
            {
                lock (this)
                {
                    if (IsInit==false)
                    {
                        this.Enabled = false;
                        LogUtility.LogMessage("InstID:" + AppEnvironment.InstID.ToString() + " ViewID:" + AppEnvironment.ViewID.ToString() + " StatusMonitorDialog2 - Begin Init()");

                        if ((IsSingleton) && (VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy != null))
                        {
                            VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.SetStatusMonitorConnected(true);

                            VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.AddClientMonitor(ParentID, eMonitorType.StatusMonitor);

                            LogUtility.LogMessage("InstID:" + AppEnvironment.InstID.ToString() + " ViewID:" + AppEnvironment.ViewID.ToString() + " StatusMonitorDialog2 - IsSingleton = " + IsSingleton.ToString() + " ParentID = " + ParentID); 
                            
                            timer.Enabled = true;
                        }
                        else
                        {
                            timer.Enabled = false;
                        }
                        timer.Enabled = true;
                        timer.Interval = 2000;
                        IsInit = true;
                        LogUtility.LogMessage("InstID:" + AppEnvironment.InstID.ToString() + " ViewID:" + AppEnvironment.ViewID.ToString() + " StatusMonitorDialog2 - End Init() ");
                    }
                }
            }
            catch (Exception err)
            {
                LogUtility.LogError(err);
            }
            finally
            {
                this.Enabled = true; 
            }
        }
        /// <summary>
        /// Close raises FormClosing, which runs Shutdown, so pressing OK also unregisters the
        /// monitor.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
