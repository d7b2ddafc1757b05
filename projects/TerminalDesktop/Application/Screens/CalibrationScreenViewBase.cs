/*
 * Shows a calibration screen's title and info text. Its labels are refreshed from the screen model
 * when it raises the "InfoText" or "TitleText" property-changed notifications.
 */
using System.ComponentModel;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class CalibrationScreenViewBase : ApplicationScreenViewBase
    {
        public CalibrationScreenViewBase()
        {
            InitializeComponent();

            // Cleared so no resource text shows until the model first raises "InfoText".
            lblInfoText.Text = string.Empty;

            lblTitle.Font = SmallDefaultFontRegular;
            lblInfoText.UseCompatibleTextRendering = true;
        }

        #region Screen Model Handling

        public CalibrationScreenModelBase CalibrateDriveModel
        {
            // Returns null if the screen model is not a CalibrationScreenModelBase.
            get { return ScreenModel as CalibrationScreenModelBase; }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
                lblInfoText.Text = CalibrateDriveModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                lblTitle.Title = CalibrateDriveModel.Title;
                // Title goes to the heading and TitleDescription to the body text below it.
                lblTitle.Text = CalibrateDriveModel.TitleDescription;
            }
        }
        #endregion
    }
}
