/*
 * Shows the three texts of a SetupPassiveModuleScreenModel in labels. Each label is filled only
 * when the model raises the matching change name defined as a constant on the model. The designer
 * texts are overwritten once those notifications arrive, which the model sends every time the
 * screen is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusObjects;
using NLog;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Screen view for the screen which displays the status of configuration of passive modules.
    /// </summary>
    public class SetupPassiveModuleScreenView : ApplicationScreenViewBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private System.ComponentModel.IContainer components;
        private Label infoTextLabel;
        private Label helpText;
        private Label setupPassiveModuleInfo;
        
        /// <summary>
        /// Fonts and rendering mode are set after InitializeComponent, so they replace the
        /// designer's Tahoma font.
        /// </summary>
        public SetupPassiveModuleScreenView()
        {
            InitializeComponent();

            UseScreenControlNavigation = false;
            setupPassiveModuleInfo.Font = DefaultFontRegular;
            helpText.Font = DefaultFontRegular;
            infoTextLabel.Font = DefaultFontRegular;

            setupPassiveModuleInfo.UseCompatibleTextRendering = true;
            infoTextLabel.UseCompatibleTextRendering = true;
            helpText.UseCompatibleTextRendering = true;
       }

        public SetupPassiveModuleScreenModel SetupPassiveModuleScreenModel
        {
            // Returns null when ScreenModel is unset or is of another type.
            get { return ScreenModel as SetupPassiveModuleScreenModel; }
        }

        /// <summary>
        /// Names not listed here are ignored, including EditingCancelled.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(SetupPassiveModuleScreenModel.InfoTextChanged))
            {
                infoTextLabel.Text = SetupPassiveModuleScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals(SetupPassiveModuleScreenModel.HelpTextChanged))
            {
                helpText.Text = SetupPassiveModuleScreenModel.HelpText;
            }
            else if (e.PropertyName.Equals(SetupPassiveModuleScreenModel.SetupPassiveModuleInfoTextChanged))
            {
                setupPassiveModuleInfo.Text = SetupPassiveModuleScreenModel.SetupPassiveModuleInfoText;
            }
        }

        private void HandleParameterSelected(object sender, EventArgs e)
        {
        }

        private void HandleEditModeChanged(object sender, EditModeEventArgs e)
        {
            if (sender is EnumListViewItem)
            {
                EditModeChangeReason reason = e.Reason;
            }
        }

        #region Component Designer generated code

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

        /// <summary>
        /// The labels use fixed positions inside a 240 by 270 area: the info text at the top, the
        /// module text in the middle and the help text at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
this.infoTextLabel = new System.Windows.Forms.Label();
this.helpText = new System.Windows.Forms.Label();
this.setupPassiveModuleInfo = new System.Windows.Forms.Label();
this.SuspendLayout();
// 
// infoTextLabel
// 
this.infoTextLabel.Location = new System.Drawing.Point(3, 3);
this.infoTextLabel.Name = "infoTextLabel";
this.infoTextLabel.Size = new System.Drawing.Size(234, 41);
this.infoTextLabel.Text = "infoTextLabel";
// 
// helpText
// 
this.helpText.Location = new System.Drawing.Point(3, 197);
this.helpText.Name = "helpText";
this.helpText.Size = new System.Drawing.Size(234, 70);
this.helpText.Text = "helpText";
// 
// setupPassiveModuleInfo
// 
this.setupPassiveModuleInfo.Location = new System.Drawing.Point(5, 48);
this.setupPassiveModuleInfo.Name = "setupPassiveModuleInfo";
this.setupPassiveModuleInfo.Size = new System.Drawing.Size(230, 146);
this.setupPassiveModuleInfo.Text = "label1";
this.setupPassiveModuleInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
// 
// SetupPassiveModuleScreenView
// 
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
this.Controls.Add(this.setupPassiveModuleInfo);
this.Controls.Add(this.helpText);
this.Controls.Add(this.infoTextLabel);
this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
this.Name = "SetupPassiveModuleScreenView";
this.Size = new System.Drawing.Size(240, 270);
this.ResumeLayout(false);

        }

        #endregion
    }
}
