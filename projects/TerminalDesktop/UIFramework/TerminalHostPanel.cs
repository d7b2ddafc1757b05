using System.ComponentModel;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// This panel should be used for hosting the Terminal user interface.
    /// </summary>
    public class TerminalHostPanel : Panel
    {
        #region control initialization

        // Required managed resources
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public TerminalHostPanel()
        {
            // Only creates the components container that Dispose releases; the panel itself adds
            // no children.
            InitializeComponent();
        }

        #region Designer generated code
        /// <summary>
        /// Clean up any Resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent did not run, so this guard lets Dispose
            // still run.
            if (disposing &&
                (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
