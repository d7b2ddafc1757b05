/*
 * Multi-value converter that returns true when the first two bound values, summed and rounded to
 * two decimals, are below the third value rounded the same way. A null array, or a null or NaN in
 * any of the first three slots, returns false. ConvertBack throws, so the converter suits only
 * one-way bindings.
 */
namespace Telbezo.Palplus.Integration.Controls.Base.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class ScrollbarOnFarRightConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return false;
            }

            if (values[0] == null || values[1] == null || values[2] == null)
            {
                return false;
            }

            // Double.Equals treats NaN as equal to NaN, so a boxed NaN double in any slot is
            // caught here.
            if (values[0].Equals(double.NaN) || values[1].Equals(double.NaN) || values[2].Equals(double.NaN))
            {
                return false;
            }

            double value1;
            double value2;
            double value3;

            // The values are parsed from their text, so a value that fails to parse leaves its
            // variable at zero.
            double.TryParse(values[0].ToString(), out value1);
            double.TryParse(values[1].ToString(), out value2);
            double.TryParse(values[2].ToString(), out value3);

            // Rounding keeps tiny differences from deciding the result. For example, 120.004 + 300
            // rounds to 420.00, and 420.001 also rounds to 420.00, so 420 < 420 gives false.
            return Math.Round(value1 + value2, 2) < Math.Round(value3, 2);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
