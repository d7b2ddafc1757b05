/*
 * Shows three column captions side by side, each a Label inside a BorderContainer. The containers
 * span x 0 to 41, 40 to 140 and 140 to 240 across an 18-pixel strip. The three string properties
 * read and write the label text directly, with no storage of their own.
 */
namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    /// <summary>
    /// Three cells for selecting column names in a menu.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ColumnHeaderLabels : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnHeaderLabels"/> class.
        /// </summary>
        public ColumnHeaderLabels()
        {
            this.InitializeComponent();
            // This must come after InitializeComponent, which is what creates the labels. Until
            // then these fields are null.
            this.Column1.UseCompatibleTextRendering = true;
            this.Column2.UseCompatibleTextRendering = true;
            this.Column3.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Gets or sets the column header left.
        /// </summary>
        /// <value>
        /// The column header left.
        /// </value>
        public string ColumnHeaderLeft
        {
            // A value set here goes straight to the label, so reading it back returns the label's
            // current text.
            get { return this.Column1.Text; }
            set { this.Column1.Text = value; }
        }

        /// <summary>
        /// Gets or sets the column header middle.
        /// </summary>
        /// <value>
        /// The column header middle.
        /// </value>
        public string ColumnHeaderMiddle
        {
            get { return this.Column2.Text; }
            set { this.Column2.Text = value; }
        }

        /// <summary>
        /// Gets or sets the column header right.
        /// </summary>
        /// <value>
        /// The column header right.
        /// </value>
        public string ColumnHeaderRight
        {
            get { return this.Column3.Text; }
            set { this.Column3.Text = value; }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The three BorderContainers were constructed with this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.borderContainer3 = new BorderContainer(this.components);
            this.Column3 = new System.Windows.Forms.Label();
            this.borderContainer2 = new BorderContainer(this.components);
            this.Column2 = new System.Windows.Forms.Label();
            this.borderContainer1 = new BorderContainer(this.components);
            this.Column1 = new System.Windows.Forms.Label();
            this.borderContainer3.SuspendLayout();
            this.borderContainer2.SuspendLayout();
            this.borderContainer1.SuspendLayout();
            this.SuspendLayout();
            //
            // borderContainer3
            //
            this.borderContainer3.Controls.Add(this.Column3);
            this.borderContainer3.Location = new System.Drawing.Point(140, 0);
            this.borderContainer3.Name = "borderContainer3";
            this.borderContainer3.Size = new System.Drawing.Size(100, 18);
            this.borderContainer3.TabIndex = 5;
            this.borderContainer3.Text = "borderContainer3";
            //
            // Column3
            //
            this.Column3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Column3.Location = new System.Drawing.Point(1, 1);
            this.Column3.Name = "Column3";
            this.Column3.Size = new System.Drawing.Size(100, 17);
            this.Column3.Text = "label3";
            this.Column3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // borderContainer2
            //
            this.borderContainer2.Controls.Add(this.Column2);
            this.borderContainer2.Location = new System.Drawing.Point(40, 0);
            this.borderContainer2.Name = "borderContainer2";
            this.borderContainer2.Size = new System.Drawing.Size(100, 18);
            this.borderContainer2.TabIndex = 4;
            this.borderContainer2.Text = "borderContainer2";
            //
            // Column2
            //
            this.Column2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Column2.Location = new System.Drawing.Point(1, 1);
            this.Column2.Name = "Column2";
            this.Column2.Size = new System.Drawing.Size(99, 17);
            this.Column2.Text = "label2";
            this.Column2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // borderContainer1
            //
            this.borderContainer1.Controls.Add(this.Column1);
            this.borderContainer1.Location = new System.Drawing.Point(0, 0);
            this.borderContainer1.Name = "borderContainer1";
            this.borderContainer1.Size = new System.Drawing.Size(41, 18);
            this.borderContainer1.TabIndex = 3;
            this.borderContainer1.Text = "borderContainer1";
            //
            // Column1
            //
            this.Column1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Column1.Location = new System.Drawing.Point(0, 1);
            this.Column1.Name = "Column1";
            this.Column1.Size = new System.Drawing.Size(40, 17);
            this.Column1.Text = "label1";
            this.Column1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // ColumnHeaderLabels
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.borderContainer3);
            this.Controls.Add(this.borderContainer2);
            this.Controls.Add(this.borderContainer1);
            this.Name = "ColumnHeaderLabels";
            this.Size = new System.Drawing.Size(240, 18);
            this.borderContainer3.ResumeLayout(false);
            this.borderContainer2.ResumeLayout(false);
            this.borderContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These fields are assigned only in InitializeComponent, which the constructor runs before
        /// any property can be used.
        /// </summary>
        private BorderContainer borderContainer1;
        private System.Windows.Forms.Label Column1;
        private BorderContainer borderContainer2;
        private System.Windows.Forms.Label Column2;
        private BorderContainer borderContainer3;
        private System.Windows.Forms.Label Column3;

        #endregion Component Designer generated code
    }
}
