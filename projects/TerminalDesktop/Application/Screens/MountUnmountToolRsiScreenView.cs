using System;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;
using System.ComponentModel;
using System.Drawing;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// This screen is used to mount an unmount a tool.
    /// </summary>
	public partial class MountUnmountToolRsiScreenView: ApplicationScreenViewBase
	{
		/// <summary>
        /// Initializes a new instance of the <see cref="MountUnmountToolRsiScreenView" /> class.
        /// </summary>
		public MountUnmountToolRsiScreenView ()
		{
			// Controls must exist before the font and rendering settings below are applied to
			// them.
			this.InitializeComponent ();
			this.UseScreenControlNavigation = false;
			this.titledLabel.Font = this.SmallDefaultFontRegular;
			this.infoTextLabel.UseCompatibleTextRendering = true;
		}
		/// <summary>
		/// Returns a MountUnmountToolScreenModel.
		/// </summary>
		/// <value>
		/// A MountUnmountToolScreenModel.
		/// </value>
		public MountUnmountToolRsiScreenModel MountUnmountToolRsiScreenModel {
			get {
				// Null when the attached screen model is of another type.
				return this.ScreenModel as MountUnmountToolRsiScreenModel;
			}
		}
		
		/// <summary>
		/// Propagates changed values from the screen model to the view anf vice versa.
		/// </summary>
		/// <param name="sender">An object that send the event.</param>
		/// <param name="e">System.ComponentModel.PropertyChangedEventArgs, that data for changed events.</param>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e) {

			if (e.PropertyName.Equals ("InfoText")) {				
				this.infoTextLabel.Text = this.MountUnmountToolRsiScreenModel.InfoText;			
			}

			// The single "TitleText" notification refreshes both the title and its description.
			if (e.PropertyName.Equals ("TitleText")) {
				this.titledLabel.Title = this.MountUnmountToolRsiScreenModel.Title;
				this.titledLabel.Text = this.MountUnmountToolRsiScreenModel.TitleDescription;
			}
			if (e.PropertyName.Equals ("TeachPicture")) {
				Image image = this.MountUnmountToolRsiScreenModel.TeachingImage;

				// A null image leaves the previously shown picture in place instead of clearing
				// it.
				if (image != null) {
					this.pictureBox.Image = image;
				}
			}

		}
		
	}
}
