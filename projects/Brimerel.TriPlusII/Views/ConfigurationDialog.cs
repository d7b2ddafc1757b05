namespace Brimerel.TriPlusII.Views
{
    using System;
    using System.Windows.Forms;

    using Brimerel.TriPlusII.Controls;
    using Brimerel.TriPlusII.DataObjects;
    using Brimerel.TriPlusII.Definitions;
    using Brimerel.TriPlusII.Instrument;
    using Brimerel.TriPlusII.Services;
    using Brimerel.TriPlusII.Utilities;

    /// <summary>
    /// The configuration dialog of the autosampler: connection, mode and error handling
    /// (ConfigurationCtrl), a check of the instrument's availability and a tool menu that opens
    /// the virtual terminal. The edited data is ConfigurationManager.DataInfo; with
    /// IsAutoLoadAndSave the manager loads it before and saves it after the dialog.
    /// </summary>
    public class ConfigurationDialog : Form
    {
        private readonly ConfigurationCtrl m_ConfigurationCtrl = new ConfigurationCtrl();
        private readonly MenuStrip m_Menu = new MenuStrip();
        private readonly Button m_ButtonCheckAvailability = new Button { Text = "Check Availability", AutoSize = true };

        public ConfigurationDialog()
        {
            Text = ResourceUtility.GetString("General_DeviceName");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 420);

            ToolStripMenuItem tools = new ToolStripMenuItem("Tools");
            tools.DropDownItems.Add("Virtual Terminal...", null, (sender, e) => OnShowVirtualTerminal());
            m_Menu.Items.Add(tools);
            m_Menu.Visible = false;

            m_ConfigurationCtrl.Dock = DockStyle.Fill;
            m_ButtonCheckAvailability.Click += (sender, e) => CheckAvailability();

            Button buttonOK = new Button { Text = "OK" };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttonOK.Click += ButtonOK_Click;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            buttons.Controls.Add(m_ButtonCheckAvailability);

            Controls.Add(m_ConfigurationCtrl);
            Controls.Add(buttons);
            Controls.Add(m_Menu);
            MainMenuStrip = m_Menu;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Raised by the availability check unless IsDirectServerAccess: Data is the edited
        /// TriPlusIIConfigurationData; the handler sets OutData to the driver's answer
        /// "result;information;".
        /// </summary>
        public event DataEventHandler CheckAvailibility;

        /// <summary>
        /// Raised by the tool menu's virtual terminal item; Data is the edited configuration.
        /// </summary>
        public event DataEventHandler ShowVirtualTerminal;

        /// <summary>
        /// The environment (instance id) of the services the dialog uses itself.
        /// </summary>
        public AppEnvironment AppEnvironment { get; set; } = new AppEnvironment();

        /// <summary>
        /// Holds the configuration that the dialog edits.
        /// </summary>
        public TriPlusIIConfigurationManager ConfigurationManager { get; } = new TriPlusIIConfigurationManager();

        /// <summary>
        /// The manager loads the configuration before the dialog shows and saves it on OK.
        /// </summary>
        public bool IsAutoLoadAndSave { get; set; }

        /// <summary>
        /// The dialog checks the availability itself instead of asking through CheckAvailibility.
        /// </summary>
        public bool IsDirectServerAccess { get; set; }

        /// <summary>
        /// The availability can be checked (the button is shown).
        /// </summary>
        public bool IsCheckAvailability { get; set; }

        public void ShowExtractInjectionButton(bool value)
        {
            m_ConfigurationCtrl.ShowExtractInjectionButton(value);
        }

        public void ShowDeviceName(bool value)
        {
            m_ConfigurationCtrl.ShowDeviceName(value);
        }

        public void ShowHelpButton(bool value)
        {
            HelpButton = value;
        }

        public void ShowToolMenu(bool value)
        {
            m_Menu.Visible = value;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (IsAutoLoadAndSave)
            {
                ConfigurationManager.Load();
            }

            // A copy is edited, so Cancel leaves the manager's data as it was.
            m_ConfigurationCtrl.DataInfo = ConfigurationManager.DataInfo.Clone();
            m_ButtonCheckAvailability.Visible = IsCheckAvailability;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            HelpUtility.OpenHelp(this, m_ConfigurationCtrl.GetHelpTopicIdFromFocusedControl());
            hevent.Handled = true;
        }

        private TriPlusIIConfigurationData EditedData
        {
            get { return (TriPlusIIConfigurationData)m_ConfigurationCtrl.DataInfo; }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (!m_ConfigurationCtrl.ValidateData())
            {
                return;
            }

            ConfigurationManager.DataInfo = EditedData;
            if (IsAutoLoadAndSave)
            {
                ConfigurationManager.Save(ConfigurationManager.DataInfo);
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Checks whether the configured instrument is available and tells the user.
        /// </summary>
        private void CheckAvailability()
        {
            CheckAvailabilityResult result = CheckAvailabilityResult.NotAvailable;
            string information = string.Empty;
            using (new WaitCursorBlock())
            {
                if (IsDirectServerAccess)
                {
                    result = UIUtility.CheckAvailability(AppEnvironment, EditedData, null, true, out information);
                }
                else if (CheckAvailibility != null)
                {
                    DataEventArgs args = new DataEventArgs("CheckAvailibility", EditedData);
                    CheckAvailibility(this, args);
                    // The driver answers "result;information;".
                    string[] answer = ((args.OutData as string) ?? string.Empty).Split(';');
                    if (!Enum.TryParse(answer[0], out result))
                    {
                        result = CheckAvailabilityResult.NotAvailable;
                    }
                    information = answer.Length > 1 ? answer[1] : string.Empty;
                }
            }

            bool available = result == CheckAvailabilityResult.Available;
            string text = available ? "The autosampler is available." : ResourceUtility.GetString("Configuration_CheckAvailabilityFail");
            if (!string.IsNullOrEmpty(information))
            {
                text += Environment.NewLine + information;
            }
            MessageBox.Show(this, text, Text, MessageBoxButtons.OK, available ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        private void OnShowVirtualTerminal()
        {
            if (ShowVirtualTerminal != null)
            {
                ShowVirtualTerminal(this, new DataEventArgs("ShowVirtualTerminal", EditedData));
            }
        }
    }
}
