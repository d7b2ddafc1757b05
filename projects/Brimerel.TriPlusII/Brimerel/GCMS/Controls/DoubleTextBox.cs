/*
 * A text box for a double value, shown with the Format string (two decimals by default) and
 * checked against MinValue..MaxValue when ValueTextBox validates it on leave, Enter or Tab. Valid
 * input is rewritten in the format. Invalid or out-of-range input shows an error box and is
 * replaced with DefaultValue.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Brimerel.TriPlusII.Properties;

namespace Brimerel.GCMS.Controls
{
    public class DoubleTextBox : ValueTextBox<double>
    {
        public DoubleTextBox()
        {
            Format = "F2";
            MaxValue = 100.0;
        }

        #region Public Properties

        [DefaultValue(0d)]
        [Category("Appearance")]
        public override double Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        [DefaultValue("F2")]
        [Category("Appearance")]
        public string Format { get; set; }

        [DefaultValue("0.0")]
        [Category("Appearance")]
        public double MinValue { get; set; }

        [DefaultValue("100.0")]
        [Category("Appearance")]
        public double MaxValue { get; set; }

        [DefaultValue("0.0")]
        [Category("Appearance")]
        public double DefaultValue { get; set; }

        #endregion

        protected override bool TryParseValue(out double result)
        {
            // Only spaces are stripped; double.TryParse with its default style still accepts the
            // culture's group separators, so Value reads "1,234.5" as 1234.5 where the separator
            // is a comma.
            string txt = Text.Replace(" ", string.Empty);

            return double.TryParse(txt, out result);
        }

        public override string FormatValue(double value)
        {
            return string.IsNullOrEmpty(Format) ? value.ToString() : value.ToString(Format);
        }

        protected override bool ValidateError()
        {
            string str = Text.Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
            double dbl;
            string msg = string.Empty;

            if (double.TryParse(str, out dbl))
            {
                // With the defaults MinValue 0 and MaxValue 100, "150" gives the range message and
                // the text becomes "0.00"; "12.5" passes and becomes "12.50".
                if (dbl < MinValue || dbl > MaxValue)
                    msg = string.Format(Resources.DoubleTextBox_Out_Of_Range, MinValue, MaxValue);
            }
            else
                msg = Resources.DoubleTextBox_ValidateError;

            if (string.IsNullOrEmpty(msg))
            {
                // We set the text to format, as the user might input a second decimal separator and we need to remove 
                // it from the text.
                Text = FormatValue(dbl);
                return false;
            }
            // Show the message and set the value to default.
            MessageBox.Show(this, msg, ValidateErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

            Text = FormatValue(DefaultValue);
            
            return true;
        }
    }
}
