/*
 * Shows the change-tool or change-syringe screen. The info text, title and teaching picture are
 * pulled from ChangeToolOrSyringeScreenModel whenever it raises "InfoText", "TitleText" or
 * "TeachPicture". Navigation between screen controls is turned off for this view.
 */
using System.ComponentModel;
using System.Drawing;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class ChangeToolOrSyringeScreenView : ApplicationScreenViewBase
    {
        public ChangeToolOrSyringeScreenView()
        {
            InitializeComponent();

            // Disable screen-based navigation!
            UseScreenControlNavigation = false;

            titledLabel.Font = SmallDefaultFontRegular;
            infoTextLabel.UseCompatibleTextRendering = true;
        }

        #region Screen Model Handling

        public ChangeToolOrSyringeScreenModel ChangeToolOrSyringeScreenModel
        {
            get { return ScreenModel as ChangeToolOrSyringeScreenModel; }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = ChangeToolOrSyringeScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                titledLabel.Title = ChangeToolOrSyringeScreenModel.Title;
                // The model's TitleDescription adds the robot-arm suffix to the description it was
                // given.
                titledLabel.Text = ChangeToolOrSyringeScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("TeachPicture"))
            {
                // "TeachPicture" is raised by the model's TeachingImage setter each time an image
                // is assigned.
                var image = ChangeToolOrSyringeScreenModel.TeachingImage;
                // A null image leaves the previous picture shown, so setting TeachingImage to null
                // does not clear the box.
                if (image != null)
                {
                    pictureBox.Image = image;
                }
            }
        }
        #endregion
    }
}
