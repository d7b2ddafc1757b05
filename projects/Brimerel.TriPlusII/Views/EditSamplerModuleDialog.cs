/*
 * Shows an EditSamplerModuleCtrl above a box holding OK and Cancel buttons, in a two-row table
 * whose sizes and texts come from the form's resources. Each button carries its own DialogResult,
 * so clicking it ends a modally shown dialog with that result and needs no handler. Callers set
 * Title, then read or fill the hosted control through MainControl.
 */
namespace Brimerel.TriPlusII.Views
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Brimerel.TriPlusII.Controls;
    using Brimerel.TriPlusII.DataObjects;
    using Brimerel.TriPlusII.Utilities;

    /// <summary>
    /// A form to allow the user to modify the parameters of a moudle
    /// </summary>
    public class EditSamplerModuleDialog : Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox GroupBox;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// The editing control placed in row 0; the dialog reads nothing from it itself.
        /// </summary>
        private EditSamplerModuleCtrl editSamplerModuleCtrl;
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose normally goes straight to
        /// base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Default constructor  
        /// </summary>
        public EditSamplerModuleDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the child control
        /// </summary>
        public EditSamplerModuleCtrl MainControl
        {
            get { return editSamplerModuleCtrl; }
        }

        /// <summary>
        /// Gets or sets the title after loading
        /// </summary>
        public string Title
        {
            // Write-only; the value becomes the window caption.
            set { this.Text = value; }
        }

        /// <summary>
        /// Clean up any resources beeing used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code


        /// <summary>
        /// Algorithmus Code
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(EditSamplerModuleDialog));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            GroupBox = new System.Windows.Forms.GroupBox();
            buttonCancel = new System.Windows.Forms.Button();
            buttonOK = new System.Windows.Forms.Button();
            editSamplerModuleCtrl = new EditSamplerModuleCtrl();
            tableLayoutPanel1.SuspendLayout();
            GroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(GroupBox, 0, 1);
            tableLayoutPanel1.Controls.Add(editSamplerModuleCtrl, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.TabStop = true;
            // 
            // GroupBox
            // 
            GroupBox.Controls.Add(buttonCancel);
            GroupBox.Controls.Add(buttonOK);
            resources.ApplyResources(GroupBox, "GroupBox");
            GroupBox.Name = "GroupBox";
            GroupBox.TabStop = false;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Name = "buttonOK";
            // 
            // editSamplerModuleCtrl
            // 
            editSamplerModuleCtrl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(editSamplerModuleCtrl, "editSamplerModuleCtrl");
            editSamplerModuleCtrl.Name = "editSamplerModuleCtrl";
            // 
            // EditSamplerModuleDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            Name = "EditSamplerModuleDialog";
            tableLayoutPanel1.ResumeLayout(false);
            GroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
