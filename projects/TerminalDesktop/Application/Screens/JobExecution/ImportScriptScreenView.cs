using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// View to import script files from USB flash disk.
    /// </summary>
    public class ImportScriptScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// A logger to write debugging information.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ImportScriptScreenView).FullName);
      
        /// <summary>
        /// Image of checked script
        /// </summary>
        private readonly Image checkedImage;

        /// <summary>
        /// Image of unchecked script
        /// </summary>
        private readonly Image uncheckedImage;

        /// <summary>
        /// Index selected in the list before it was refilled.
        /// </summary>
        private int oldSelectedIndex = -1;

        /// <summary>
        /// Culture of the machine
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        private IContainer components;
        private CustomControls.FormattedListView importScriptList;
        private Label label1;
        private Label instructionInfolabel;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportScriptScreenView" /> class.
        /// </summary>
        public ImportScriptScreenView()
            : base()
        {
            this.InitializeComponent();
            this.UseScreenControlNavigation = false;
            this.importScriptList.CaptionFont = this.SmallDefaultFontBold;
            this.label1.Font = this.DefaultFontRegular;
            this.instructionInfolabel.Font = this.DefaultFontRegular;
            this.instructionInfolabel.UseCompatibleTextRendering = true;
            this.label1.UseCompatibleTextRendering = true;

            this.checkedImage = TerminalImages.CheckMarkChecked;
            this.uncheckedImage = TerminalImages.CheckMarkUnchecked;
        }

        /// <summary>
        /// Gets screen model specified in the corresponding property of the base class cast in proper model type.
        /// </summary>
        public ImportScriptScreenModel ImportScriptScreenModel
        {
            get { return this.ScreenModel as ImportScriptScreenModel; }
        }

        /// <summary>
        /// Handles PropertyChanged event of ScreenModel (in UI thread)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(ImportScriptScreenModel.InstructionInfoChanged))
            {
                this.instructionInfolabel.SuspendLayout();
                this.instructionInfolabel.Text = this.ImportScriptScreenModel.InstructionText;
                this.instructionInfolabel.ResumeLayout(true);
            }
            else if (e.PropertyName.Equals(ImportScriptScreenModel.ScriptInfoChanged))
            {
                this.CreateScriptFileList();
            }
        }

        /// <summary>
        /// Fill the script file list with contents of the current list of the script.
        /// </summary>
        private void CreateScriptFileList()
        {
            // The selected index is stored before the list is rebuilt. It is not used anywhere
            // else in this view.
            this.oldSelectedIndex = this.importScriptList.SelectedIndex;

            // Updates are suspended so the list is cleared and refilled without redrawing after
            // each item.
            this.importScriptList.SuspendUpdates();
            this.importScriptList.Clear();

            foreach (ScriptInfo info in this.ImportScriptScreenModel.ScriptInfos)
            {
                var item = new CustomControls.ButtonListViewItem();
                item.Caption = info.ScriptName;
                item.DataObject = info;
                // Names that already exist in the machine are shown as read-only.
                item.IsReadOnly = info.IsNameExisting;
                item.Click += this.HandleItemClicked;

                // Every rebuilt item shows the selection state held by the model.
                item.Image = info.IsSelected ? this.checkedImage : this.uncheckedImage;
                item.SelectedImage = info.IsSelected ? this.checkedImage : this.uncheckedImage;

                this.importScriptList.AddItem(item);
            }

            this.importScriptList.ResumeUpdates(true);
        }

        /// <summary>
        /// Changes the selection of the script belonging to the clicked item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleItemClicked(object sender, EventArgs e)
        {
            var item = sender as CustomControls.ButtonListViewItem;
            if (item != null)
            {
                var info = item.DataObject as ScriptInfo;
                if (info != null)
                {
                    // The model may refuse the toggle and show an error dialog, so the image is
                    // chosen from info.IsSelected afterwards and not by simply flipping it.
                    this.ImportScriptScreenModel.ChangeSelection(info);
                    this.importScriptList.SuspendUpdates();

                    item.Image = info.IsSelected ? this.checkedImage : this.uncheckedImage;
                    item.SelectedImage = info.IsSelected ? this.checkedImage : this.uncheckedImage;

                    this.importScriptList.ResumeUpdates(true);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if the screen will be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportScriptScreenView));
            this.importScriptList = new CustomControls.FormattedListView();
            this.label1 = new System.Windows.Forms.Label();
            this.instructionInfolabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // importScriptList
            // 
            this.importScriptList.BackColor = System.Drawing.SystemColors.Window;
            this.importScriptList.CaptionFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.importScriptList.DrawGrid = true;
            resources.ApplyResources(this.importScriptList, "importScriptList");
            this.importScriptList.ItemHeight = 28;
            this.importScriptList.Name = "importScriptList";
            this.importScriptList.SelectedColor = System.Drawing.Color.LightBlue;
            this.importScriptList.ShowTopSeparator = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // instructionInfolabel
            // 
            resources.ApplyResources(this.instructionInfolabel, "instructionInfolabel");
            this.instructionInfolabel.Name = "instructionInfolabel";
            // 
            // ImportScriptScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.instructionInfolabel);
            this.Controls.Add(this.importScriptList);
            this.Name = "ImportScriptScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
