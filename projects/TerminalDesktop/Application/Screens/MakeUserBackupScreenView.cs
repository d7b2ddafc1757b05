using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// View for the backup screen. The text entry layout comes from EnterTextScreenView.
    /// </summary>
    public class MakeUserBackupScreenView : EnterTextScreenView
    {
        new private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(MakeUserBackupScreenView).FullName);

        private System.ComponentModel.IContainer components;

        public MakeUserBackupScreenView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Dispose-Method of the Make-User-Backup-View
        /// </summary>
        /// <remarks>
        /// Not even shortly before the delete of a Screen is a user-control disposed anyway.
        /// Hence explicit elements have to be disposed manually within the Dispose-method of the Screen-View.
        /// </remarks>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the null check keeps Dispose from
            // calling into a null container.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Component designer's generated method - don't modify!
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MakeUserBackupScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "MakeUserBackupScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);
        }

        #endregion //Component Designer generated code

    } // End of class MakeUserBackupScreenView
}// End of namespace
