/*
 * Code-behind for a valve drive drawing with no ports. The rectangle, outer circle and name label
 * are sized from the inherited dimension values. The status light is placed at StatusLightPoint
 * and shows blue or off according to ShowLocation.
 */
using System.Windows.Controls;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.WPF
{
    public partial class NoneValveDriveUserControl
    {
        public NoneValveDriveUserControl()
        {
            this.InitializeComponent();

            // The status light is placed right after InitializeComponent, because StatusLight
            // exists only after that call. UpdateSize repeats this placement whenever the
            // dimensions change.
            Canvas.SetTop(this.StatusLight, this.StatusLightPoint.Y);
            Canvas.SetLeft(this.StatusLight, this.StatusLightPoint.X);
        }

        public override void UpdateSize()
        {
            this.Rectangle.Width = this.ValveDriveWidth;
            this.Rectangle.Height = this.ValveDriveHeight;
            
            this.OuterCircle.RadiusX = this.OuterRadius;
            this.OuterCircle.RadiusY = this.OuterRadius;
            this.OuterCircle.Center = this.OriginPoint;

            this.ParentNameLabel.Width = this.ValveDriveWidth;
            
            Canvas.SetTop(this.StatusLight, this.StatusLightPoint.Y);
            Canvas.SetLeft(this.StatusLight, this.StatusLightPoint.X);
        }

        public override void UpdateLEDStatus()
        {
            if (this.ShowLocation)
            {
                this.StatusLight.Content = Telbezo.Palplus.Integration.Controls.ValveDriveControl.Template.LEDColors.Blue;
            }
            else
            {
                this.StatusLight.Content = Telbezo.Palplus.Integration.Controls.ValveDriveControl.Template.LEDColors.Off;
            }
        }
    }
}
