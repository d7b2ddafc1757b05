/*
 * Hosts one remote terminal control in a window and turns each close request into an OnClose
 * event. The constructor builds the control in InitializeComponent, taking its background image
 * and the window icon from the form's resources. Callers reach the hosted control through
 * RemoteTerminalControlHost.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Fixed-size window that hosts one RemoteTerminalControl, pinned to 326 by 700 pixels with no
    /// autoscaling, so it cannot be resized or maximised.
    /// </summary>
    public class RemoteTerminalForm : KeyPreviewForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised with this form as sender and a plain EventArgs, so handlers cannot cancel the
        /// close through it.
        /// </summary>
        public event EventHandler<EventArgs> OnClose;

        private RemoteTerminalControl remoteTerminalControl;

        public RemoteTerminalForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteTerminalForm));
            this.remoteTerminalControl = new Telbezo.Palplus.LocalTerminal.RemoteTerminalControl();
            this.SuspendLayout();
            // 
            // remoteTerminalControl
            // 
            this.remoteTerminalControl.BackgroundImage =  (System.Drawing.Image)resources.GetObject("remoteTerminalControl.BackgroundImage");
            this.remoteTerminalControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.remoteTerminalControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.remoteTerminalControl.Location = new System.Drawing.Point(0, 0);
            this.remoteTerminalControl.MaximumSize = new System.Drawing.Size(326, 700);
            this.remoteTerminalControl.MinimumSize = new System.Drawing.Size(326, 700);
            this.remoteTerminalControl.Name = "remoteTerminalControl";
            this.remoteTerminalControl.Size = new System.Drawing.Size(326, 700);
            this.remoteTerminalControl.TabIndex = 0;
            // 
            // RemoteTerminalForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(324, 699);
            this.Controls.Add(this.remoteTerminalControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "RemoteTerminalForm";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Terminal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RemoteTerminalForm_FormClosing);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// OnClose is raised for every close request, including ones that other handlers may later
        /// cancel.
        /// </summary>
        private void RemoteTerminalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without subscribers the event field is null, so this check keeps a close from
            // throwing.
            if (OnClose != null)
            {
                OnClose(this, new EventArgs());
            }

        }

        /// <summary>
        /// Returns the control instance created in InitializeComponent, so it is set once the
        /// constructor has run.
        /// </summary>
        public RemoteTerminalControl RemoteTerminalControlHost 
        {
            get
            {
                return remoteTerminalControl;
            }
        }
    }
}
