namespace Brimerel.TriPlusII.Controls
{
	partial class LcMethodEditorMethodCtrl
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected new void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageParameterSetup = new System.Windows.Forms.TabPage();
            this.tabPageDescription = new System.Windows.Forms.TabPage();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.tabPageDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.tabControl.Controls.Add( this.tabPageParameterSetup );
            this.tabControl.Controls.Add( this.tabPageDescription );
            this.tabControl.Location = new System.Drawing.Point( 0, 0 );
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size( 626, 539 );
            this.tabControl.TabIndex = 0;
            // 
            // tabPageParameterSetup
            // 
            this.tabPageParameterSetup.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageParameterSetup.Name = "tabPageParameterSetup";
            this.tabPageParameterSetup.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageParameterSetup.Size = new System.Drawing.Size( 618, 513 );
            this.tabPageParameterSetup.TabIndex = 0;
            this.tabPageParameterSetup.Text = "Parameter Setup";
            this.tabPageParameterSetup.UseVisualStyleBackColor = true;
            // 
            // tabPageDescription
            // 
            this.tabPageDescription.Controls.Add( this.textBoxDescription );
            this.tabPageDescription.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageDescription.Name = "tabPageDescription";
            this.tabPageDescription.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageDescription.Size = new System.Drawing.Size( 618, 513 );
            this.tabPageDescription.TabIndex = 1;
            this.tabPageDescription.Text = "Description";
            this.tabPageDescription.UseVisualStyleBackColor = true;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDescription.Location = new System.Drawing.Point( 3, 3 );
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new System.Drawing.Size( 612, 507 );
            this.textBoxDescription.TabIndex = 0;
            // 
            // LcMethodEditorMethodCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tabControl );
            this.Name = "LcMethodEditorMethodCtrl";
            this.Size = new System.Drawing.Size( 626, 539 );
            this.tabControl.ResumeLayout( false );
            this.tabPageDescription.ResumeLayout( false );
            this.tabPageDescription.PerformLayout();
            this.ResumeLayout( false );

		}

		#endregion

		private Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms.MethodEditorControl methodEditorControl;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageParameterSetup;
        private System.Windows.Forms.TabPage tabPageDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
    }
}
