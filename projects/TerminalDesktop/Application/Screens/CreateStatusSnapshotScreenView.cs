namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// View of a screen for making a status snapshot.
    /// </summary>
    public class CreateStatusSnapshotScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Logging instance.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(MakeUserBackupScreenView).FullName);
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label infoTextLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateStatusSnapshotScreenView"/> class.
        /// </summary>
        public CreateStatusSnapshotScreenView()
        {
            this.InitializeComponent();

            // The designer creates the label without a font; the screen's regular default font is
            // applied after initialization.
            this.infoTextLabel.Font = DefaultFontRegular;
            this.infoTextLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Gets the screen model.
        /// </summary>
        public CreateStatusSnapshotScreenModel SnapshotScreenModel
        {
            // Null when the attached model is of another type.
            get { return this.ScreenModel as CreateStatusSnapshotScreenModel; }
        }

        /// <summary>
        /// Handles a changed property in the screen model.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the instruction text is mirrored; other property changes are ignored by this
            // view.
            if (e.PropertyName.Equals(CreateStatusSnapshotScreenModel.InstructionTextChanged))
            {
                this.infoTextLabel.Text = this.SnapshotScreenModel.InstructionText;
            }
        }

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
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            this.infoTextLabel.Location = new System.Drawing.Point(3, 3);
            this.infoTextLabel.Name = "infoTextLabel";
            this.infoTextLabel.Size = new System.Drawing.Size(234, 100);
            // 
            // CreateStatusSnapshotScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.infoTextLabel);
            this.Name = "CreateStatusSnapshotScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);
        }
    }
}
