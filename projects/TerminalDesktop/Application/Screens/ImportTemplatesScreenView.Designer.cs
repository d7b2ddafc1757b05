#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.LocalTerminal.CustomControls;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Screen that allows to import new templates from USB. 
    /// </summary>
    public class ImportTemplatesScreenView : ApplicationScreenViewBase
    {
        #region Member
        /// <summary>
        /// The logger instance for this class.
        /// </summary>
        static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.ImportTemplatesScreenView");

        /// <summary>
        /// Standard culture.
        /// </summary>
        private readonly System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;

        /// <summary>
        /// Image for checked listitems.
        /// </summary>
        private readonly Image checkedImage = null;

        /// <summary>
        /// Image for unchecked listitems.
        /// </summary>
        private readonly Image uncheckedImage = null;

        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView importTemplateList;
        private System.Windows.Forms.Label instructionInfolabel;

        #endregion Member

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportTemplatesScreenView"/> class.
        /// </summary>
        public ImportTemplatesScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;

            importTemplateList.CaptionFont = SmallDefaultFontBold;

            instructionInfolabel.Font = DefaultFontRegular;
            instructionInfolabel.UseCompatibleTextRendering = true;

            checkedImage = Resources.TerminalImages.CheckMarkChecked;
            uncheckedImage = Resources.TerminalImages.CheckMarkUnchecked;
        }

        #endregion Construction

        #region Properties
        /// <summary>
        /// Gets the screen model of this view.
        /// </summary>
        public ImportTemplatesScreenModel ImportTemplatesScreenModel
        {
            get
            {
                return ScreenModel as ImportTemplatesScreenModel;
            }
        }

        #endregion Properties

        #region Members of ApplicationScreenViewBase

        /// <summary>
        /// Gets the property update
        /// </summary>
        /// <param name="sender">Source, generally the view data</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(ImportTemplatesScreenModel.TemplatedChanged))
            {
                importTemplateList.SuspendUpdates();
                importTemplateList.Clear();

                foreach (var templateInfo in ImportTemplatesScreenModel.FilteredTemplateInfos)
                {
                    ButtonListViewItem item = new ButtonListViewItem();
                    item.Caption = templateInfo.MachineObjectReference.ObjectName;
                    item.Click += new System.EventHandler(HandleItemClicked);
                    item.DataObject = templateInfo;
                    item.Image = templateInfo.IsSelected ? checkedImage : uncheckedImage;
                    item.SelectedImage = templateInfo.IsSelected ? checkedImage : uncheckedImage;
                    importTemplateList.AddItem(item);
                }

                importTemplateList.ResumeUpdates(true);
            }
            else if (e.PropertyName.Equals(ImportTemplatesScreenModel.InstructionTextChanged))
            {
                instructionInfolabel.SuspendLayout();
                instructionInfolabel.Text = ImportTemplatesScreenModel.InstructionText;
                instructionInfolabel.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Called by clicking a list item. This will chenge the image to checked/unchecked.
        /// </summary>
        /// <param name="sender">The clicked list item.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleItemClicked(object sender, System.EventArgs e)
        {
            ButtonListViewItem item = sender as ButtonListViewItem;

            if (item != null)
            {
                var templateInfo = item.DataObject as TemplateInfo;
                if (templateInfo != null)
                {
                    ImportTemplatesScreenModel.ChangeSelection(templateInfo);

                    importTemplateList.SuspendUpdates();
                    item.Image = templateInfo.IsSelected ? checkedImage : uncheckedImage;
                    item.SelectedImage = templateInfo.IsSelected ? checkedImage : uncheckedImage;
                    importTemplateList.ResumeUpdates(true);
                }
            }
        }

        #endregion Members of ApplicationScreenViewBase

        #region Resources Designer Code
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Telbezo.Palplus.LocalTerminal.Application.Screens.ImportTemplatesScreenView));
            this.importTemplateList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.instructionInfolabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // importTemplateList
            // 
            this.importTemplateList.BackColor = System.Drawing.SystemColors.Window;
            this.importTemplateList.CaptionFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.importTemplateList.DrawGrid = true;
            resources.ApplyResources(this.importTemplateList, "importTemplateList");
            this.importTemplateList.ItemHeight = 28;
            this.importTemplateList.Name = "importTemplateList";
            this.importTemplateList.SelectedColor = System.Drawing.Color.LightBlue;
            this.importTemplateList.SelectedIndex = -1;
            this.importTemplateList.ShowBottomSeparator = false;
            this.importTemplateList.ShowTopSeparator = true;
            this.importTemplateList.TextMargin = 5;
            // 
            // instructionInfolabel
            // 
            resources.ApplyResources(this.instructionInfolabel, "instructionInfolabel");
            this.instructionInfolabel.Name = "instructionInfolabel";
            // 
            // ImportTemplatesScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.instructionInfolabel);
            this.Controls.Add(this.importTemplateList);
            this.Name = "ImportTemplatesScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion Resources Designer Code
        
    }
}
