/*
 * WPF value converter that turns a TrayType's slot offsets into equal padding on opposite sides.
 * Any value that is not a TrayType gives zero padding, and converting back throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

    public class SlotOffsetToPaddingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TrayType trayType = value as TrayType;
            if (trayType == null)
            {
                return new Thickness(0.0d);
            }

            // Half of each offset goes on each side, scaled by this factor. An X offset of 0.002
            // gives 0.001 × 3779.53 ≈ 3.78 on both the left and the right.
            double offsetX = 3779.527559055118*(trayType.SlotOffsetX/2d);
            double offsetY = 3779.527559055118*(trayType.SlotOffsetY/2d);
            return new Thickness(offsetX, offsetY, offsetX, offsetY);

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
