namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
	sealed partial class MenuBarControl
	{
		/// <summary> 
		/// Klasės komponentų poreikiai.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Išvalykite visus naudojamus resursus.
		/// </summary>
		/// <param name="disposing">Tiesa, jei valdomieji resursai turi būti likviduoti; kitaip false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Komponentų konstruktoriaus kodas

		/// <summary> 
		/// Reikalingas konstruktorių parametras, palaikomas dizaineriu – neištriname arba nepakeičiame šio metodo kodo .
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.leftButtonLabel = new System.Windows.Forms.Label();
            this.rightButtonLabel = new System.Windows.Forms.Label();
            this.actionsMenu = new Telbezo.Palplus.LocalTerminal.CustomControls.ActionMenuControl();
            this.borderContainer1 = new Telbezo.Palplus.LocalTerminal.CustomControls.BorderContainer(this.components);
            this.SuspendLayout();
            // 
            // leftButtonLabel
            // 
            this.leftButtonLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.leftButtonLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.leftButtonLabel.Location = new System.Drawing.Point(3, 8);
            this.leftButtonLabel.Name = "leftButtonLabel";
            this.leftButtonLabel.Size = new System.Drawing.Size(130, 24);
            this.leftButtonLabel.Text = "";
            // 
            // rightButtonLabel
            // 
            this.rightButtonLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rightButtonLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.rightButtonLabel.Location = new System.Drawing.Point(103, 8);
            this.rightButtonLabel.Name = "rightButtonLabel";
            this.rightButtonLabel.Size = new System.Drawing.Size(130, 24);
            this.rightButtonLabel.Text = "";
            this.rightButtonLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // actionsMenu
            // 
            this.actionsMenu.Location = new System.Drawing.Point(0, 0);
            this.actionsMenu.Name = "actionsMenu";
            this.actionsMenu.Size = new System.Drawing.Size(200, 200);
            this.actionsMenu.TabIndex = 0;
            // 
            // borderContainer1
            // 
            this.borderContainer1.BackColor = System.Drawing.SystemColors.Window;
            this.borderContainer1.BorderBottom = false;
            this.borderContainer1.BorderLeft = false;
            this.borderContainer1.BorderRight = false;
            this.borderContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderContainer1.Location = new System.Drawing.Point(0, 0);
            this.borderContainer1.Name = "borderContainer1";
            this.borderContainer1.Size = new System.Drawing.Size(240, 32);
            this.borderContainer1.TabIndex = 2;
            // 
            // MenuBarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rightButtonLabel);
            this.Controls.Add(this.leftButtonLabel);
            this.Controls.Add(this.borderContainer1);
            this.Controls.Add(this.actionsMenu);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "MenuBarControl";
            this.Size = new System.Drawing.Size(240, 32);
            this.ResumeLayout(false);

		}
		#endregion
        private Telbezo.Palplus.LocalTerminal.CustomControls.BorderContainer borderContainer1;
        private System.Windows.Forms.Label leftButtonLabel;
        private System.Windows.Forms.Label rightButtonLabel;
        private Telbezo.Palplus.LocalTerminal.CustomControls.ActionMenuControl actionsMenu;
	}
}
