using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	public partial class AboutScreenView : ApplicationScreenViewBase
	{
		public AboutScreenView()
		{
			InitializeComponent();

			UseScreenControlNavigation = false;

			infoList.Font = DefaultFontRegular;
			CopyrightLabel.Font = SmallDefaultFontRegular;
			CopyrightLabel.UseCompatibleTextRendering = true;
		}

		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the "Info" change triggers a redraw; other property names are ignored.
			if (e.PropertyName.Equals("Info"))
			{
				// Updates are suspended while the list is cleared and refilled, so it redraws once
				// at ResumeUpdates.
				infoList.SuspendUpdates();

				AboutLogo.Image = AboutScreenModel.LogoImage;
				CopyrightLabel.Visible = AboutScreenModel.ShowCopyrightInformation;

				infoList.Clear();
				foreach (var versionInformation in AboutScreenModel.VersionInformations)
				{
					// Rows whose check fails, such as the build row for users without the Service
					// role, are left out.
					if (versionInformation.IsAvailable)
					{
						infoList.AddItem(new LabelListViewItem
						{
							Caption = versionInformation.VersionDescription,
							Value = versionInformation.VersionInfo
						});
					}
				}

				infoList.ResumeUpdates(true);
			}
		}

		public AboutScreenModel AboutScreenModel
		{
			get
			{
				// Null when the screen model is not an AboutScreenModel.
				return ScreenModel as AboutScreenModel;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutScreenView));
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
            this.infoList.DrawGrid = true;
            resources.ApplyResources(this.infoList, "infoList");
            this.infoList.ItemHeight = 24;
            this.infoList.Name = "infoList";
            this.infoList.SelectedColor = System.Drawing.Color.LightBlue;
            this.infoList.SelectedIndex = 0;
            this.infoList.ShowBottomSeparator = false;
            this.infoList.ShowTopSeparator = true;
            this.infoList.TextMargin = 5;
            // 
            // CopyrightLabel
            // 
            resources.ApplyResources(this.CopyrightLabel, "CopyrightLabel");
            this.CopyrightLabel.Name = "CopyrightLabel";
            // 
            // AboutScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.infoList);
            this.Controls.Add(this.CopyrightLabel);
            this.Controls.Add(this.AboutLogo);
            resources.ApplyResources(this, "$this");
            this.Name = "AboutScreenView";
            this.ResumeLayout(false);

		}
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox AboutLogo;
        private FormattedListView infoList;
        private System.Windows.Forms.Label CopyrightLabel;

	}
}
