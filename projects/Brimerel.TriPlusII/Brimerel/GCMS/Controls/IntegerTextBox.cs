/*
 * A text box for an int value, formatted with N0 by default and limited to MinValue..MaxValue.
 * These default to 1..100, with 1 as the reset value. Keystrokes are filtered to digits and the
 * group separator, and failed validation shows an error and resets the text to DefaultValue.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using Brimerel.TriPlusII.Properties;

namespace Brimerel.GCMS.Controls
{
    [SuppressMessage(
        "Microsoft.Maintainability", 
        "CA1508:AvoidDeadConditionalCode", 
        Justification = "FxCop does not realize all generics utilize the type")]
    public class IntegerTextBox : ValueTextBox<int>
    {
        public IntegerTextBox()
        {
            Format = "N0";
            MinValue = 1;
            MaxValue = 100;
            DefaultValue = 1;
        }

        #region Public Members

        [DefaultValue(0)]
        [Category("Appearance")]
        public override int Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        [DefaultValue("N0")]
        [Category("Appearance")]
        public string Format { get; set; }

        [DefaultValue("1")]
        [Category("Appearance")]
        public int MinValue { get; set; }

        [DefaultValue("100")]
        [Category("Appearance")]
        public int MaxValue { get; set; }

        [DefaultValue("1")]
        [Category("Appearance")]
        public int DefaultValue { get; set; }

        #endregion

        #region Public Methods
 
        protected override bool TryParseValue(out int result)
        {
            // Removes the current culture's group separator first, so "1,234" parses as 1234 where
            // that separator is a comma.
            string txt = Text.Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);

            return int.TryParse(txt, out result);
        }

        public override string FormatValue(int value)
        {
           return string.IsNullOrEmpty(Format) ? value.ToString() : value.ToString(Format);
        }

        protected override bool ValidateError()
        {
            string str = Text.Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
            int val;
            string msg = string.Empty;

            if (int.TryParse(str, out val))
            {
                // With the defaults, "0" or "150" gives the range message and the text "1", and
                // text that is not a number gives the parse message. Valid text is left as typed,
                // not reformatted.
                if (val < MinValue || val > MaxValue)
                    msg = string.Format(Resources.IntegerTextBox_Out_Of_Range, MinValue, MaxValue);
            }
            else
                msg = Resources.IntegerTextBox_ValidateError;

            if (string.IsNullOrEmpty(msg))    
                return false;
            
            // Show the message and set the value to default.
            MessageBox.Show(this, msg, ValidateErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

            Text = FormatValue(DefaultValue);

            return true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The minus sign and decimal separator are dropped, so negative values cannot be
            // typed; rejected keys never reach ValueTextBox.OnKeyPress or the KeyPress event.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != NumberFormatInfo.CurrentInfo.NumberGroupSeparator && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            else
                base.OnKeyPress(e);

        }
        #endregion
    }
}
