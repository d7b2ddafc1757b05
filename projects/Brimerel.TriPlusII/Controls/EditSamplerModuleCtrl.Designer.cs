namespace Brimerel.TriPlusII.Controls
{
    partial class EditSamplerModuleCtrl
        : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSamplerModuleCtrl));
            lcmspMethodConfigurationCtrl1 = new LcmspMethodConfigurationCtrl();
            SuspendLayout();
            // 
            // lcmspMethodConfigurationCtrl1
            // 
            resources.ApplyResources(lcmspMethodConfigurationCtrl1, "lcmspMethodConfigurationCtrl1");
            lcmspMethodConfigurationCtrl1.Name = "lcmspMethodConfigurationCtrl1";
            // 
            // EditSamplerModuleCtrl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(lcmspMethodConfigurationCtrl1);
            Name = "EditSamplerModuleCtrl";
            ResumeLayout(false);
        }

        #endregion

        private LcmspMethodConfigurationCtrl lcmspMethodConfigurationCtrl1;
    }
}
