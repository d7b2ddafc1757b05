using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    partial class SelectableOptionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.editControl = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new CustomControls.TitledLabel();
            this.unitLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // editControl
            // 
            this.editControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.editControl.Location = new System.Drawing.Point(125, 1);
            this.editControl.Name = "editControl";
            this.editControl.Size = new System.Drawing.Size(69, 23);
            this.editControl.TabIndex = 1;
            this.editControl.TabStop = false;
            this.editControl.Text = "0";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.BackColor = System.Drawing.SystemColors.Window;
            this.descriptionLabel.DrawLine = false;
            this.descriptionLabel.Location = new System.Drawing.Point(0, 3);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(119, 19);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "caption";
            this.descriptionLabel.TextMargin = 2;
            this.descriptionLabel.Title = "";
            // 
            // unitLabel
            // 
            this.unitLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.unitLabel.Location = new System.Drawing.Point(200, 3);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(42, 19);
            // 
            // SelectableOptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.editControl);
            this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.Name = "SelectableOptionControl";
            this.Size = new System.Drawing.Size(242, 25);
            this.ResumeLayout(false);

        }

        #endregion

        private TextBox editControl;
        private TitledLabel descriptionLabel;
        private Label unitLabel;
    }
}
