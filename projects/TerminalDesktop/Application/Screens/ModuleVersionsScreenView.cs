using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Control for module versions screen.
    /// </summary>
    public class ModuleVersionsScreenView : ApplicationScreenViewBase
    {
        private const float DesignDpi = 96;
        private IContainer components;
        private PictureBox AboutLogo;
        private FormattedListView infoList;
        private Label CopyrightLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleVersionsScreenView"/> class.
        /// </summary> 
        public ModuleVersionsScreenView()
        {
            InitializeComponent();
            // SetFont must follow InitializeComponent because it sets fonts on controls created
            // there, replacing the designer's caption font with the base class fonts.
            SetFont();
            UseScreenControlNavigation = false;

            CopyrightLabel.UseCompatibleTextRendering = true;
        }

        private void SetFont()
        {
            infoList.CaptionFont = DefaultFontRegular;
            infoList.Font = DefaultFontRegular;

            CopyrightLabel.Font = SmallDefaultFontRegular;
        }

        /// <exclude/>
        public ModuleVersionsScreenModel ModuleVersionsScreenModel
        {
            // Null when the attached screen model is of another type.
            get { return ScreenModel as ModuleVersionsScreenModel; }
        }

        /// <exclude/>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The list is built anew on each InfoChanged, raised each time the screen is shown.
            if (e.PropertyName.Equals(ModuleVersionsScreenModel.InfoChanged))
            {
                // Updates are suspended while the list is cleared and refilled, and
                // ResumeUpdates(true) is called once at the end, after every row has been added.
                infoList.SuspendUpdates();
                AboutLogo.Image = ModuleVersionsScreenModel.LogoImage;
                CopyrightLabel.Visible = ModuleVersionsScreenModel.ShowCopyrightInformation;
                infoList.Clear();
                foreach (ModuleVersionsScreenModel.FirmwareVersionInfo firmwareInfo in ModuleVersionsScreenModel.FirmwareVersions)
                {
                    // Each row keeps its source record in DataObject; Caption shows the module
                    // name, Value the version text, and VersionType the kind of value, and the row
                    // is marked read-only so the user cannot edit it.
                    var newInfo = new VersionListViewItem();
                    newInfo.DataObject = firmwareInfo;
                    newInfo.Caption = firmwareInfo.ModuleName;
                    newInfo.Value = firmwareInfo.VersionInfo;
                    newInfo.VersionType = firmwareInfo.VersionType;
                    newInfo.IsReadOnly = true;
                    infoList.AddItem(newInfo);
                }
                // The first row is selected after every rebuild.
                infoList.SelectedIndex = 0;
                infoList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; the base class disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleVersionsScreenView));
            this.AboutLogo = new System.Windows.Forms.PictureBox();
            this.infoList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // AboutLogo
            // 
            resources.ApplyResources(this.AboutLogo, "AboutLogo");
            this.AboutLogo.Name = "AboutLogo";
            // 
            // infoList
            // 
            this.infoList.BackColor = System.Drawing.SystemColors.Window;
            this.infoList.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.infoList.DrawGrid = true;
            resources.ApplyResources(this.infoList, "infoList");
            this.infoList.ItemHeight = 24;
            this.infoList.Name = "infoList";
            this.infoList.SelectedColor = System.Drawing.Color.LightBlue;
            this.infoList.SelectedIndex = -1;
            this.infoList.ShowTopSeparator = true;
            this.infoList.TextMargin = 5;
            // 
            // CopyrightLabel
            // 
            resources.ApplyResources(this.CopyrightLabel, "CopyrightLabel");
            this.CopyrightLabel.Name = "CopyrightLabel";
            // 
            // ModuleVersionsScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.infoList);
            this.Controls.Add(this.CopyrightLabel);
            this.Controls.Add(this.AboutLogo);
            resources.ApplyResources(this, "$this");
            this.Name = "ModuleVersionsScreenView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
