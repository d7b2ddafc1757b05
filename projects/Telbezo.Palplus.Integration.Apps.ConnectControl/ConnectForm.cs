/*
 * A Windows Forms dialog that asks for a remote server's host, port and transport, prefilled from
 * persisted application settings and written back when Connect is clicked. The constructor fills
 * the host list from the recent-host setting and restores the last host, port and transport,
 * falling back to "Auto" and Http when these are empty. After the dialog closes, the caller reads
 * Address, which joins the three fields into "host:port:transport" and parses them with
 * PalRemoteAddress.TryParse.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects.Properties;

namespace Telbezo.Palplus.Integration.Apps.ConnectControl
{
    /// <summary>
    /// Use to prompt for the PAL Pal+ Remote Server
    /// </summary>
    public class ConnectForm : Form
    {
        #region Member Variables

        private IContainer components = null;
        private Button connectButton;
        private Button closeButton;
        private ComboBox hostControl;
        private Label label1;
        private Label label2;
        private ComboBox portControl;
        private Label label3;
        private ComboBox transportControl;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;

        #endregion

        #region Construction

        /// <summary>
        /// Create the form..
        /// </summary>
        public ConnectForm()
        {
            InitializeComponent();

            // get the list of most recent hosts...
            if (Settings.Default.recentHost == null)
            {
                // The setting is null until hosts have been saved once; an empty collection lets
                // the loop below run without a null check.
                Settings.Default.recentHost = new StringCollection();
            }
            foreach (string host in Settings.Default.recentHost)
            {
                hostControl.Items.Add(host);
            }

            // use the last host/port..
            Host = Settings.Default.host;
            Port = Settings.Default.port;
            // An empty stored port falls back to "Auto", the first entry in the port list.
            if (String.IsNullOrEmpty(Port))
            {
                Port = "Auto";
            }

            // use the last transport option..
            Transport = Settings.Default.transport;
            if(String.IsNullOrEmpty(Transport))
            {
                // The default is Http, which matches the "Http" item in the transport list.
                Transport = TransportProtocol.Http.ToString();
            }

            // Work around for Mono Mac-specific layout problems...
            label1.UseCompatibleTextRendering = true;
            label2.UseCompatibleTextRendering = true;
            label3.UseCompatibleTextRendering = true;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Gets or sets the title bar caption of the connect control.
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }
        
        /// <summary>
        /// Gets or sets the value in the Host edit box.
        /// </summary>
        public string Host
        {
            // Coalescing to String.Empty means callers and SaveSettings never see null.
            get { return hostControl.Text ?? String.Empty; }
            private set { hostControl.Text = value; }
        }

        /// <summary>
        /// Gets or sets the value in the Port edit box.
        /// </summary>
        public string Port
        {
            get { return portControl.Text ?? String.Empty; }
            private set { portControl.Text = value; }
        }

        public string Transport
        {
            get { return transportControl.Text ?? String.Empty; }
            private set { transportControl.Text = value; }
        }

        /// <summary>
        /// Gets the user inputted remote address.
        /// </summary>
        public PalRemoteAddress Address
        {
            get
            {
                PalRemoteAddress address = null;
                // For example, host "lab1", port "Auto" and transport "Http" give
                // "lab1:Auto:Http". If that string does not parse, the property returns null, so
                // callers must check for null.
                if (!PalRemoteAddress.TryParse(string.Format("{0}:{1}:{2}", Host, Port, Transport), out address))
                {
                    return null;
                }

                return address;
            }
        }

        /// <summary>
        /// Save the current settings...
        /// </summary>
        void SaveSettings()
        {
            // save the current settings..
            if (!String.IsNullOrEmpty(Host))
            {
                // Blank fields leave the stored value unchanged, so clearing a box does not erase
                // the previous setting.
                Settings.Default.host = Host;
            }
            if (!String.IsNullOrEmpty(Port))
            {
                Settings.Default.port = Port;
            }
            if (!String.IsNullOrEmpty(Transport))
            {
                Settings.Default.transport = Transport;
            }

            // update the list of recent hosts..
            StringCollection hosts = Settings.Default.recentHost = new StringCollection();
            // The current host is added first, so it heads the recent list the next time the form
            // opens.
            if (!String.IsNullOrEmpty(Host))
            {
                hosts.Add(Host);
            }
            foreach (string host in hostControl.Items)
            {
                // Blanks and duplicates are skipped, including the current host if it is already
                // listed. The list is cut off once it holds ten hosts.
                if (!String.IsNullOrEmpty(host) && !hosts.Contains(host))
                {
                    hosts.Add(host);
                    if (hosts.Count == 10)
                    {
                        break;
                    }
                }
            }

            // save
            Settings.Default.Save();
        }
        #endregion

        #region Event Handlers
        private void connectButton_Click(object sender, EventArgs e)
        {
            // Settings are saved whether or not Address can parse the input. The button's
            // DialogResult of OK then closes the dialog when it is shown modally.
            SaveSettings();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// connectButton is set as AcceptButton and closeButton as CancelButton, so Enter and
        /// Escape act as Connect and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectForm));
            this.connectButton = new Button();
            this.closeButton = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.transportControl = new ComboBox();
            this.hostControl = new ComboBox();
            this.portControl = new ComboBox();
            this.pictureBox1 = new PictureBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // connectButton
            // 
            this.connectButton.DialogResult = DialogResult.OK;
            this.connectButton.Location = new Point(232, 180);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new Size(75, 23);
            this.connectButton.TabIndex = 0;
            this.connectButton.Text = "Connect";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new EventHandler(this.connectButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(313, 180);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Cancel";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(32, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Host:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(27, 73);
            this.label2.Name = "label2";
            this.label2.Size = new Size(29, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Port:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(165, 73);
            this.label3.Name = "label3";
            this.label3.Size = new Size(55, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Transport:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.transportControl);
            this.groupBox1.Controls.Add(this.hostControl);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.portControl);
            this.groupBox1.Location = new Point(64, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(325, 151);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Address";
            // 
            // transportControl
            // 
            this.transportControl.FormattingEnabled = true;
            this.transportControl.ItemHeight = 13;
            this.transportControl.Items.AddRange(new object[] {
            "Http",
            "NetTcp"});
            this.transportControl.Location = new Point(165, 92);
            this.transportControl.Name = "transportControl";
            this.transportControl.Size = new Size(128, 21);
            this.transportControl.TabIndex = 6;
            // 
            // hostControl
            // 
            this.hostControl.FormattingEnabled = true;
            this.hostControl.ItemHeight = 13;
            this.hostControl.Location = new Point(27, 42);
            this.hostControl.Name = "hostControl";
            this.hostControl.Size = new Size(266, 21);
            this.hostControl.TabIndex = 2;
            // 
            // portControl
            // 
            this.portControl.FormattingEnabled = true;
            this.portControl.ItemHeight = 13;
            this.portControl.Items.AddRange(new object[] {
            "Auto",
            "64000",
            "64001",
            "64002"});
            this.portControl.Location = new Point(27, 92);
            this.portControl.Name = "portControl";
            this.portControl.Size = new Size(132, 21);
            this.portControl.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(35, 36);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // ConnectForm
            // 
            this.AcceptButton = this.connectButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(416, 226);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.connectButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConnectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Connect..";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
