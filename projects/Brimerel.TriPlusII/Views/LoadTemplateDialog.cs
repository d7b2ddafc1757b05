/*
 * Lets the user choose a template in a hosted SelectModulesCtrl, then accept it, cancel, or delete
 * the selected template. Initialize2017 passes the method and instrument data down to that
 * control. Each single click on an item recomputes whether Delete and OK are enabled, and a double
 * click accepts at once. Accepting or cancelling sets DialogResult and hides the form, and callers
 * then read the selection through TemplateCtrl or LcmspMethodConfigurationCtrl.
 */
namespace Brimerel.TriPlusII.Views
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Brimerel.TriPlusII.Controls;
    using Brimerel.TriPlusII.DataObjects;
    using Brimerel.TriPlusII.Utilities;
    using System.Collections.Generic;

    /// <summary>
    ///  Implements a dialog to load a template
    /// </summary>
    public class LoadTemplateDialog : System.Windows.Forms.Form
    {
        #region Construction

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox GroupBox;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private SelectModulesCtrl selectModulesCtrl;
        private System.Windows.Forms.Button buttonDelete;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates a new instance of the LoadTemplateDialog class.
        /// </summary>
        public LoadTemplateDialog()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because selectModulesCtrl only exists once that
            // call has created it.
            selectModulesCtrl.DoubleClickItem += new EventHandler(selectModulesCtrl_DoubleClickItem);
            selectModulesCtrl.ClickItem += new EventHandler(selectModulesCtrl_ClickItem);
        }
        #endregion

        #region Construction
        /// <summary>
        /// Get a reference to the template loading control
        /// </summary>
        public TemplateCtrl TemplateCtrl
        {
            get { return selectModulesCtrl.TemplateCtrl; }
        }

        /// <summary>
        /// Passes through the configuration control owned by selectModulesCtrl.
        /// </summary>
        public LcmspMethodConfigurationCtrl LcmspMethodConfigurationCtrl
        {
            get { return selectModulesCtrl.LcmspMethodConfigurationCtrl; }
        }

        /// <summary>
        /// Initializes the method panel
        /// </summary>
        /// <param name="lcTriPlusII2017MethodData">lc triplus ii method</param>
        /// <param name="triPlusIIInstrumentData">The lc triplus ii instrument</param>
        public void Initialize2017(LcTriPlusII2017MethodData lcTriPlusII2017MethodData,
            TriPlusIIInstrumentData triPlusIIInstrumentData,
            List<KeyValuePair<eWorkingMode, string>> methodNames,
            bool addMethodTemplates,
            bool addSystemOrUserTemplates)
        {
            try
            {
                selectModulesCtrl.SetData2017(lcTriPlusII2017MethodData, triPlusIIInstrumentData, methodNames, addMethodTemplates, addSystemOrUserTemplates);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the dialog can still be shown,
                // possibly with an empty or partly filled list.
                LogUtility.LogError(ex);
            }
        }

        /// <summary>
        /// Gets or sets the title after loading
        /// </summary>
        public string Title
        {
            set { this.Text = value; }
        }
        #endregion

        #region Protected
        /// <summary>
        /// F1 opens this dialog's help topic; setting Handled stops the request from reaching
        /// parent controls.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            HelpUtility.OpenHelp(this, HelpTopicIDs.LoadTemplateDialog);
            hevent.Handled = true;
        }
        /// <summary>
        /// Hadnles the click on the OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            string method = TemplateCtrl.GetData();

            // An empty selection leaves the dialog open with no result set.
            if (String.Compare(method, "", true) == 0)
                return;

            // Unlike Cancel, buttonOK has no DialogResult in the designer, so the result is only
            // set here, after the check above.
            DialogResult = DialogResult.OK;
            this.Hide();
        }
        /// <summary>
        /// Handles the click on the cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel needs no check and always ends the dialog.
            DialogResult = DialogResult.Cancel;
            this.Hide();
        }
        #endregion

        void selectModulesCtrl_DoubleClickItem(object sender, EventArgs e)
        {
            // A double click accepts without the empty-selection check that ButtonOK_Click
            // applies.
            DialogResult = DialogResult.OK;
            this.Hide();
        }

        void selectModulesCtrl_ClickItem(object sender, EventArgs e)
        {
            // Re-evaluated on every item click, so the buttons follow whichever template is now
            // selected.
            buttonDelete.Enabled = TemplateCtrl.IsTemplateCanBeDeleted();
            // For example, an empty string from GetData disables OK.
            buttonOK.Enabled = !String.IsNullOrEmpty(TemplateCtrl.GetData());
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Button states are not recomputed here; they change on the next ClickItem event.
            TemplateCtrl.DeleteTemplate();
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
                new System.ComponentModel.ComponentResourceManager(typeof(LoadTemplateDialog));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            GroupBox = new System.Windows.Forms.GroupBox();
            buttonDelete = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            buttonOK = new System.Windows.Forms.Button();
            selectModulesCtrl = new SelectModulesCtrl();
            tableLayoutPanel1.SuspendLayout();
            GroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(GroupBox, 0, 1);
            tableLayoutPanel1.Controls.Add(selectModulesCtrl, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.TabStop = true;
            // 
            // GroupBox
            // 
            GroupBox.Controls.Add(buttonDelete);
            GroupBox.Controls.Add(buttonCancel);
            GroupBox.Controls.Add(buttonOK);
            resources.ApplyResources(GroupBox, "GroupBox");
            GroupBox.Name = "GroupBox";
            GroupBox.TabStop = false;
            // 
            // buttonDelete
            // 
            resources.ApplyResources(buttonDelete, "buttonDelete");
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.Name = "buttonOK";
            buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // selectModulesCtrl
            // 
            selectModulesCtrl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(selectModulesCtrl, "selectModulesCtrl");
            selectModulesCtrl.Name = "selectModulesCtrl";
            // 
            // LoadTemplateDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "LoadTemplateDialog";
            tableLayoutPanel1.ResumeLayout(false);
            GroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
