/*
 * Edits an IPv4 address as four IntegerTextBox octet boxes side by side, each limited to 0..255.
 * The address is read by joining the four box texts with dots and parsing the result, and written
 * by spreading the address bytes over the boxes. Typing a period jumps to the next box, non-digit
 * keys are dropped, and each box's Validating handler rejects out-of-range octets with an error
 * box.
 */
using System;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;
using Brimerel.TriPlusII.Properties;

namespace Brimerel.GCMS.Controls
{
    /// <summary>
    /// Represents an IP address input control.
    /// </summary>
    public class IPAddressControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the  <see cref="IPAddressControl"/> class.
        /// </summary>
        public IPAddressControl()
        {
            // IntegerTextBox defaults to 1..100, so each box is widened to the octet range here;
            // the box's own ValidateError then enforces it.
            InitializeComponent();
            
            txtBox1.MinValue = 0;
            txtBox1.MaxValue = 255;

            txtBox2.MinValue = 0;
            txtBox2.MaxValue = 255;

            txtBox3.MinValue = 0;
            txtBox3.MaxValue = 255;

            txtBox4.MinValue = 0;
            txtBox4.MaxValue = 255;
        }

        #region Public Properties

        public IPAddress IPAddress
        {
            get
            {
                // IPAddress.Parse throws a FormatException when the joined text is not a valid
                // address.
                var addrStr = string.Format("{0}.{1}.{2}.{3}", txtBox1.Text, txtBox2.Text, txtBox3.Text, txtBox4.Text);
                return System.Net.IPAddress.Parse(addrStr); 
            }
            set 
            { 
                // Bytes 0 to 3 go to boxes 1 to 4 in order; each Value set rewrites that box's
                // text.
                var bytes = value.GetAddressBytes(); 
                txtBox1.Value = bytes[0];
                txtBox2.Value = bytes[1];
                txtBox3.Value = bytes[2];
                txtBox4.Value = bytes[3];
            }
        }

        public override string Text  
        {
            get { return IPAddress.ToString(); }
            set { IPAddress = System.Net.IPAddress.Parse(value); }
        }
        #endregion

        protected override void OnSizeChanged(EventArgs e)
        {
            // Splits the width evenly, e.g. Width 130 gives four 32-pixel boxes at offsets 0, 32,
            // 64 and 96 from txtBox1, with 2 pixels left over; the height is then pinned to one
            // box.
            int w = Width / 4;
            txtBox1.Width = w;
            txtBox2.Width = w;
            txtBox3.Width = w;
            txtBox4.Width = w;

            txtBox2.Left = txtBox1.Left + w;
            txtBox3.Left = txtBox2.Left + w;
            txtBox4.Left = txtBox3.Left + w;

            Height = txtBox1.Height;
            base.OnSizeChanged(e);
        }

        void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            // A period on the main keyboard or keypad moves to the next box with its text
            // selected; in the last box the key is just swallowed.
            if (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal)
            {
                if (sender == txtBox1)
                {
                    txtBox2.SelectAll();
                    txtBox2.Select();
                }
                else if (sender == txtBox2)
                {
                    txtBox3.SelectAll();
                    txtBox3.Select();
                }
                else if (sender == txtBox3)
                {
                    txtBox4.SelectAll();
                    txtBox4.Select();
                }
                // Prevent the key from being dispatched to the control.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // IntegerTextBox.OnKeyPress raises this event only for digits, the group separator and
            // control keys, so in effect this drops the group separator.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        void txtBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Debug.Assert(sender is IntegerTextBox);
            IntegerTextBox box = sender as IntegerTextBox;
            // Runs only when the box's own check has passed or its text was empty, since
            // ValueTextBox skips the Validating event after a failed check; cancelling keeps focus
            // in the box.
            if (box != null && (box.Value < 0 || box.Value > 255))
            {
                MessageBox.Show(this, Resources.IPAddressControl_ValidateError, TopLevelControl.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                box.SelectAll();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPAddressControl));
            this.txtBox4 = new IntegerTextBox();
            this.txtBox3 = new IntegerTextBox();
            this.txtBox2 = new IntegerTextBox();
            this.txtBox1 = new IntegerTextBox();
            this.SuspendLayout();
            // 
            // txtBox4
            // 
            resources.ApplyResources(this.txtBox4, "txtBox4");
            this.txtBox4.Name = "txtBox4";
            this.txtBox4.KeyDown += new KeyEventHandler(txtBox_KeyDown);
            this.txtBox4.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
            this.txtBox4.Validating += new System.ComponentModel.CancelEventHandler(txtBox_Validating);
            // 
            // txtBox3
            // 
            resources.ApplyResources(this.txtBox3, "txtBox3");
            this.txtBox3.Name = "txtBox3";
            this.txtBox3.KeyDown += new KeyEventHandler(txtBox_KeyDown);
            this.txtBox3.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
            this.txtBox3.Validating += new System.ComponentModel.CancelEventHandler(txtBox_Validating);
            // 
            // txtBox2
            // 
            resources.ApplyResources(this.txtBox2, "txtBox2");
            this.txtBox2.Name = "txtBox2";
            this.txtBox2.KeyDown += new KeyEventHandler(txtBox_KeyDown);
            this.txtBox2.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
            this.txtBox2.Validating += new System.ComponentModel.CancelEventHandler(txtBox_Validating);
            // 
            // txtBox1
            // 
            resources.ApplyResources(this.txtBox1, "txtBox1");
            this.txtBox1.Name = "txtBox1";
            this.txtBox1.KeyDown += new KeyEventHandler(txtBox_KeyDown);
            this.txtBox1.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
            this.txtBox1.Validating += new System.ComponentModel.CancelEventHandler(txtBox_Validating);
            // 
            // IPAddressControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtBox4);
            this.Controls.Add(this.txtBox3);
            this.Controls.Add(this.txtBox2);
            this.Controls.Add(this.txtBox1);
            this.Name = "IPAddressControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IntegerTextBox txtBox1;
        private IntegerTextBox txtBox2;
        private IntegerTextBox txtBox3;
        private IntegerTextBox txtBox4;
        private System.ComponentModel.IContainer components = null;
    }
}
