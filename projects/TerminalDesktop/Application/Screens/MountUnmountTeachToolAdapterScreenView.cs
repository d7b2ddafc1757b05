/*
 * Shows the teach-adapter screen as a titled label, an info label and a picture box, filled from
 * MountUnmountTeachToolAdapterScreenModel. The constructor turns off screen-control navigation and
 * sets the rendering options. HandlePropertyChanged matches the raised property name and copies
 * the matching model value into its control.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects.Activities;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public sealed partial class MountUnmountTeachToolAdapterScreenView : ApplicationScreenViewBase
    {
        public MountUnmountTeachToolAdapterScreenView()
        {
            InitializeComponent();
            this.UseScreenControlNavigation = false;
            this.titledLabel.Font = SmallDefaultFontRegular;

            this.infoTextLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Null when the attached screen model is of another type, since the cast uses as.
        /// </summary>
        public MountUnmountTeachToolAdapterScreenModel MountUnmountTeachToolAdapterScreenModel
        {
            get { return this.ScreenModel as MountUnmountTeachToolAdapterScreenModel; }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.MountUnmountTeachToolAdapterScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                this.titledLabel.Title = this.MountUnmountTeachToolAdapterScreenModel.Title;
                this.titledLabel.Text = this.MountUnmountTeachToolAdapterScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals(MountUnmountTeachToolAdapterScreenModel.TeachingImageChanged))
            {
                System.Drawing.Image teachImage = this.MountUnmountTeachToolAdapterScreenModel.TeachingImage;
                // A null image leaves the picture box showing its previous image rather than
                // clearing it.
                if (teachImage != null)
                {
                    this.pictureBox.Image = teachImage;
                }
            }
        }
    }
}
