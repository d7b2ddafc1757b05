namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ControlListContainer
    {
        #region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BackColor = SystemColors.Window;
        }

        #endregion
    }
}
