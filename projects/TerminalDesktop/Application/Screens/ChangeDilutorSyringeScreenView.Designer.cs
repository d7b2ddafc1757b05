namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  partial class ChangeDilutorSyringeScreenView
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeDilutorSyringeScreenView));
      this.infoTextLabel = new System.Windows.Forms.Label();
      this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.SuspendLayout();
      // 
      // infoTextLabel
      // 
      resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
      this.infoTextLabel.Name = "infoTextLabel";
      // 
      // titledLabel1
      // 
      this.titledLabel1.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.titledLabel1, "titledLabel1");
      this.titledLabel1.DrawLine = true;
      this.titledLabel1.Name = "titledLabel1";
      this.titledLabel1.TabStop = false;
      this.titledLabel1.TextMargin = 3;
      this.titledLabel1.Title = "";
      // 
      // pictureBox1
      // 
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      // 
      // ChangeDilutorSyringeScreenView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.titledLabel1);
      this.Controls.Add(this.infoTextLabel);
      this.Name = "ChangeDilutorSyringeScreenView";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label infoTextLabel;
    private LocalTerminal.CustomControls.TitledLabel titledLabel1;
    private System.Windows.Forms.PictureBox pictureBox1;
  }
}
