namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  partial class ForkableScreenView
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
      this.lblInfoText = new System.Windows.Forms.Label();
      this.listSelectorItems = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
      this.lblTitle = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
      this.SuspendLayout();
      // 
      // lblInfoText
      // 
      this.lblInfoText.Location = new System.Drawing.Point(3, 21);
      this.lblInfoText.Name = "lblInfoText";
      this.lblInfoText.Size = new System.Drawing.Size(234, 45);
      this.lblInfoText.Text = "lblInfoText";
      // 
      // listSelectorItems
      // 
      this.listSelectorItems.BackColor = System.Drawing.SystemColors.Window;
      this.listSelectorItems.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.listSelectorItems.DrawGrid = true;
      this.listSelectorItems.Font = new System.Drawing.Font("Tahoma", 10F);
      this.listSelectorItems.ItemHeight = 24;
      this.listSelectorItems.Location = new System.Drawing.Point(0, 69);
      this.listSelectorItems.Name = "listSelectorItems";
      this.listSelectorItems.SelectedColor = System.Drawing.Color.LightBlue;
      this.listSelectorItems.ShowTopSeparator = true;
      this.listSelectorItems.Size = new System.Drawing.Size(240, 126);
      this.listSelectorItems.TabIndex = 1;
      this.listSelectorItems.TextMargin = 5;
      // 
      // lblTitle
      // 
      this.lblTitle.BackColor = System.Drawing.SystemColors.Window;
      this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTitle.DrawLine = true;
      this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8F);
      this.lblTitle.Location = new System.Drawing.Point(0, 0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(240, 18);
      this.lblTitle.TabIndex = 4;
      this.lblTitle.TabStop = false;
      this.lblTitle.TextMargin = 3;
      this.lblTitle.Title = "Title";
      // 
      // ForkableScreenView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.listSelectorItems);
      this.Controls.Add(this.lblInfoText);
      this.Font = new System.Drawing.Font("Tahoma", 10F);
      this.Name = "ForkableScreenView";
      this.Size = new System.Drawing.Size(240, 270);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label lblInfoText;
    private LocalTerminal.CustomControls.FormattedListView listSelectorItems;
    private LocalTerminal.CustomControls.TitledLabel lblTitle;

  }
}
