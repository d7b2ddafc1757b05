/*
 * Maps the model's property-change notifications onto the screen's controls: the info label, the
 * titled header and the teaching picture box.
 */
using System.ComponentModel;
using System.Drawing;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  public partial class ChangeDilutorSyringeScreenView : ApplicationScreenViewBase
  {
    public ChangeDilutorSyringeScreenView()
    {
      InitializeComponent();
      UseScreenControlNavigation = false;
      titledLabel1.Font = SmallDefaultFontRegular;
      infoTextLabel.UseCompatibleTextRendering = true;
    }

    public new ChangeDilutorSyringeScreenModel ScreenModel
    {
      get { return base.ScreenModel as ChangeDilutorSyringeScreenModel; }
    }

    protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals("InfoText"))
      {
        // The model is looked up through the typed ScreenModel cast on every notification.
        infoTextLabel.Text = ScreenModel.InfoText;
        return;
      }

      if (e.PropertyName.Equals("TitleText"))
      {
        // The header shows the model's Title as caption and the dilutor name as text.
        titledLabel1.Title = ScreenModel.Title;
        titledLabel1.Text = ScreenModel.TitleDescription;
        return;
      }

      if (e.PropertyName.Equals(ChangeDilutorSyringeScreenModel.TeachingImageChanged))
      {
        Image image = ScreenModel.TeachingImage;
        // A null image is skipped, so the box keeps whatever picture it showed before.
        if (image != null)
        {
          pictureBox1.Image = image;
        }
      }
    }
  }
}
