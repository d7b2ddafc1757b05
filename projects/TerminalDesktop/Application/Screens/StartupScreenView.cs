/*
 * Shows the startup screen: a logo, a progress label and three titled labels for product id,
 * serial number and software version. The constructor builds the controls from the designer
 * resources and then puts in the logo image. When the screen model raises PropertyChanged,
 * HandlePropertyChanged compares the property name with three literal strings and copies the
 * matching StartupScreenModel value into its label. Any other property name is ignored. Dispose
 * releases the designer component container before the base class disposes the rest.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using NLog;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// View-Klasse für den Startup-Screen. Sie hat die gleiche Funktion wie die UDA WelcomScreen,
    /// ist aber nur dann aktiv, wenn das Gerät startet bzw. bis die Ergebnisse der Systemtests angezeigt
    /// werden.
    /// </summary>
    public class StartupScreenView : ApplicationScreenViewBase
    {
        #region member fields

        private System.ComponentModel.IContainer components = null;
        private static readonly Logger logger = LogManager.GetLogger(typeof(StartupScreenView).FullName);
        private PictureBox palSystemPicture;
        private Label startupProgressLabel;

        private TitledLabel productIdlabel;
        private TitledLabel serialNumberLabel;
        private TitledLabel softwareVersionLabel;
        private Label label1;
        private Label label2;
        private Label label3;

        #endregion

        #region construction and destruction
        /// <summary>
        /// Creates a new instance of StartUpScreenView
        /// </summary>
        public StartupScreenView()
        {
            InitializeComponent();

            // This has to run after InitializeComponent, because palSystemPicture is only created
            // there and would still be null before that call.
            palSystemPicture.Image = Resources.TerminalImages.PALsystemLogo;
        }

        #endregion

        #region public

        /// <summary>
        /// Returns the screen model.
        /// </summary>
        public StartupScreenModel StartupScreenModel
        {
            // The "as" cast yields null when ScreenModel is missing or is another model type, so a
            // null result here means no StartupScreenModel is attached.
            get { return this.ScreenModel as StartupScreenModel; }
        }
                        
        #endregion

        #region Overrides

        /// <summary>
        /// Handles the PropertyChanged event of the ScreenModel field.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Names are matched as exact, case-sensitive strings, so they must equal what the
            // model raises. A name that differs leaves the label's old text in place without any
            // error.
            if (e.PropertyName.Equals("ProductId"))
            {
                // Each branch reads only the one property that changed, so a single notification
                // updates a single label.
                this.productIdlabel.Text = this.StartupScreenModel.ProductId;
            }
            else if (e.PropertyName.Equals("SerialNumber"))
            {
                this.serialNumberLabel.Text = this.StartupScreenModel.SerialNumber;
            }
            else if (e.PropertyName.Equals("SoftwareVersion"))
            {
                this.softwareVersionLabel.Text = this.StartupScreenModel.SoftwareVersion;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true), not on
            // the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in both cases. Control.Dispose also disposes the child controls
            // that InitializeComponent added to Controls.
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupScreenView));
            this.palSystemPicture = new System.Windows.Forms.PictureBox();
            this.startupProgressLabel = new System.Windows.Forms.Label();
            this.productIdlabel = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.serialNumberLabel = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.softwareVersionLabel = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // palSystemPicture
            // 
            resources.ApplyResources(this.palSystemPicture, "palSystemPicture");
            this.palSystemPicture.Name = "palSystemPicture";
            // 
            // startupProgressLabel
            // 
            resources.ApplyResources(this.startupProgressLabel, "startupProgressLabel");
            this.startupProgressLabel.Name = "startupProgressLabel";
            // 
            // productIdlabel
            // 
            this.productIdlabel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.productIdlabel, "productIdlabel");
            this.productIdlabel.Name = "productIdlabel";
            // 
            // serialNumberLabel
            // 
            this.serialNumberLabel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.serialNumberLabel, "serialNumberLabel");
            this.serialNumberLabel.Name = "serialNumberLabel";
            // 
            // softwareVersionLabel
            // 
            this.softwareVersionLabel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.softwareVersionLabel, "softwareVersionLabel");
            this.softwareVersionLabel.Name = "softwareVersionLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // StartupScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.softwareVersionLabel);
            this.Controls.Add(this.serialNumberLabel);
            this.Controls.Add(this.productIdlabel);
            this.Controls.Add(this.startupProgressLabel);
            this.Controls.Add(this.palSystemPicture);
            this.Name = "StartupScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
