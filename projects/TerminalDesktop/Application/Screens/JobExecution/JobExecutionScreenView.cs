namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Resources = Telbezo.Palplus.Resources;
    
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.LocalTerminal.UIFramework;

    /// <summary>
    /// View of the job execution screen.
    /// </summary>
    public class JobExecutionScreenView : ApplicationScreenViewBase
    {
        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// List containing information about modules.
        /// </summary>
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView moduleInfoList;

        /// <summary>
        /// Colum header label for table.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private Label taskProgresssInfolabel;

        #endregion Fields

        /// <summary>
        /// Caches the previous selected index. Do not remove it!
        /// The index of the moduleInfoList will be reset after it gets updated,
        /// follow-up changes should be created to remove this limitation.
        /// </summary>
        private int oldSelectedIndex = -1;
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="JobExecutionScreenView"/> class.
        /// </summary>
        public JobExecutionScreenView()
        {
            this.InitializeComponent();

            this.UseScreenControlNavigation = false;

            this.moduleInfoList.CaptionFont = this.SmallDefaultFontBold;
            this.taskProgresssInfolabel.UseCompatibleTextRendering = true;
            this.label1.UseCompatibleTextRendering = true;
        }

        #endregion Constructors and Destructors
        public JobExecutionScreenModel JobExecutionScreenModel
        {
            get
            {
                return this.ScreenModel as JobExecutionScreenModel;
            }
        }

        #region Methods

        

        /// <summary>
        /// Fills the module list with the modules of the screen model.
        /// </summary>
        private void CreateModuleInfoList()
        {
            // ModulesChanged may be raised from a worker thread, so the rebuild is redone on the
            // UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(CreateModuleInfoList));
                return;
            }

            // Remember the previous selected index.
            this.oldSelectedIndex = this.moduleInfoList.SelectedIndex;

            // Suspending updates avoids repainting for each item added.
            this.moduleInfoList.SuspendUpdates();
            this.moduleInfoList.Clear();

            // ToArray takes a snapshot so later module changes cannot alter the collection during
            // this loop.
            foreach (var module in this.JobExecutionScreenModel.ModuleList.ToArray())
            {
                var item = new Telbezo.Palplus.LocalTerminal.CustomControls.ButtonListViewItem();
                this.moduleInfoList.AddItem(item);
                // Title is cut to 26 characters and location to 10 to fit the columns; a null
                // location shows as empty.
                item.Caption = module.Title.TrimString(26);
                item.Caption2 = (module.Location ?? string.Empty).TrimString(10);

                // Text length must be < 50 characters otherwise just a single line will be displayed.
                item.Text = module.Description.TrimString(40);
                // The module is kept on the item so a selection can be traced back to its data.
                item.DataObject = module;

                item.Image = module.Image;
                item.SelectedImage = item.Image;
                item.ImageSize = 24;
                item.WearLevel = module.WearLevelImage;
            }

            // After resuming the updates, the picked index will be changed to 0 (follow-up changes should be created to remove it).
            if (this.moduleInfoList.Count > 0)
            {
                // An old index beyond the new count, for example 5 after shrinking to 3 modules,
                // falls back to the first item.
                if (this.oldSelectedIndex >= 0 && this.oldSelectedIndex < this.moduleInfoList.Count)
                {
                    this.moduleInfoList.SelectedIndex = this.oldSelectedIndex;
                }
                else
                {
                    this.moduleInfoList.SelectedIndex = 0;
                }
            }
            this.moduleInfoList.ResumeUpdates(true);
        }
        #endregion Constructors and Destructors
        /// <summary>
        /// Update the interface.
        /// </summary>
        /// <param name="sender">the object that is the source of the event.</param>
        /// <param name="e">instance containing the event data.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The value compared here is "InstructionText", the constant the model raises, not the
            // literal property name.
            if (e.PropertyName.Equals(JobExecutionScreenModel.JobProgressInfoChanged))
            {
                this.taskProgresssInfolabel.Text = this.JobExecutionScreenModel.JobProgressInfo;
            }
            else if (e.PropertyName.Equals(JobExecutionScreenModel.ModuleListChanged))
            {
                this.CreateModuleInfoList();
            }
        }
        #region Clean up ,Code generated by the Windows Form Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainScreenView));
            this.moduleInfoList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.label1 = new System.Windows.Forms.Label();
            this.taskProgresssInfolabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // moduleInfoList
            // 
            this.moduleInfoList.BackColor = System.Drawing.SystemColors.Window;
            this.moduleInfoList.CaptionFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.moduleInfoList.DrawGrid = true;
            resources.ApplyResources(this.moduleInfoList, "moduleInfoList");
            this.moduleInfoList.ItemHeight = 30;
            this.moduleInfoList.Name = "moduleInfoList";
            this.moduleInfoList.SelectedColor = System.Drawing.Color.LightBlue;
            this.moduleInfoList.SelectedIndex = -1;
            this.moduleInfoList.ShowBottomSeparator = false;
            this.moduleInfoList.ShowTopSeparator = true;
            this.moduleInfoList.TextMargin = 5;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // taskProgresssInfolabel
            // 
            resources.ApplyResources(this.taskProgresssInfolabel, "taskProgresssInfolabel");
            this.taskProgresssInfolabel.Name = "taskProgresssInfolabel";
            // 
            // MainScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.taskProgresssInfolabel);
            this.Controls.Add(this.moduleInfoList);
            this.Name = "MainScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion
    }
}
