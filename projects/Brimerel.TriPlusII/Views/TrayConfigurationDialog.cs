namespace Brimerel.TriPlusII.Views
{
    using System.Windows.Forms;

    using Telbezo.Palplus.Integration.Controls.TrayControls.Forms;

    /// <summary>
    /// Shows the tray setup of the instrument for editing.
    /// </summary>
    public class TrayConfigurationDialog : CommandDialog
    {
        private readonly TraySetupControl m_MainControl = new TraySetupControl();

        public TrayConfigurationDialog()
            : base("Tray Configuration")
        {
            m_MainControl.Size = new System.Drawing.Size(800, 560);
            AddControlRow(m_MainControl);
            AddButtons();
        }

        /// <summary>
        /// The tray setup control (SetConfiguration, Configuration).
        /// </summary>
        public TraySetupControl MainControl
        {
            get { return m_MainControl; }
        }
    }
}
