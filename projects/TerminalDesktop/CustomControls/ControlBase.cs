/*
 * A Windows Forms base control that reads the screen DPI once, when it is constructed, and divides
 * the sizes of four cached Tahoma fonts (10 and 8 point, regular and bold) by the ratio of that
 * DPI to 96. Each font is created on first use and released in Dispose. The control also marks the
 * wheel keys and the Left and Right arrow keys as input keys, so derived controls receive them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public class ControlBase : Control
    {
        /// <summary>
        /// FontScalingFactor is measured against this DPI, so a 96 DPI screen gives a factor of 1
        /// and the fonts keep their nominal sizes.
        /// </summary>
        protected const float DesignDpi = 96f;

        private Font defaultFontRegular;
        private Font defaultFontBold;
        private Font smallDefaultFontRegular;
        private Font smallDefaultFontBold;

        public ControlBase()
        {
            // The font getters divide by FontScalingFactor, so it has to be set here, before any
            // of them can run.
            this.SetFontScalingFactor();
            this.PreviewKeyDown += HandlePreviewKeyDown;
        }

        private static void HandlePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Left and Right are normally taken for focus navigation. Setting IsInputKey makes
            // WinForms deliver these keys to KeyDown instead.
            if (e.KeyCode == UIConfiguration.WheelCounterClockwise || e.KeyCode == UIConfiguration.WheelClockwise || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.IsInputKey = true;
            }
        }

        private void SetFontScalingFactor()
        {
            using (Graphics g = this.CreateGraphics())
            {
                // A DpiX of zero or below would give a divisor of zero or less for the font sizes,
                // so the factor falls back to 1 and the fonts keep their nominal sizes.
                if (g.DpiX <= 0)
                {
                    this.FontScalingFactor = 1f;
                    return;
                }

                // Example: at 120 DPI the factor is 1.25, so the 10-point fonts are created at 8
                // points and the 8-point fonts at 6.4 points.
                this.FontScalingFactor = g.DpiX / DesignDpi;
            }
        }

        protected float FontScalingFactor { get; private set; }

        protected Font DefaultFontRegular
        {
            get
            {
                // The factor is fixed after construction, so a font cached here keeps its size for
                // the life of the control.
                if (this.defaultFontRegular == null)
                {
                    this.defaultFontRegular = new Font("Tahoma", (10 / this.FontScalingFactor), FontStyle.Regular);
                }

                return this.defaultFontRegular;
            }
        }

        protected Font DefaultFontBold
        {
            get
            {
                if (this.defaultFontBold == null)
                {
                    this.defaultFontBold = new Font("Tahoma", (10 / this.FontScalingFactor), FontStyle.Bold);
                }

                return this.defaultFontBold;
            }
        }

        protected Font SmallDefaultFontRegular
        {
            get
            {
                if (this.smallDefaultFontRegular == null)
                {
                    this.smallDefaultFontRegular = new Font("Tahoma", (8 / this.FontScalingFactor), FontStyle.Regular);
                }

                return this.smallDefaultFontRegular;
            }
        }

        protected Font SmallDefaultFontBold
        {
            get
            {
                if (this.smallDefaultFontBold == null)
                {
                    this.smallDefaultFontBold = new Font("Tahoma", (8 / this.FontScalingFactor), FontStyle.Bold);
                }

                return this.smallDefaultFontBold;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The fonts are released only on an explicit dispose. The fields are set to null, so a
            // getter called afterwards builds a new font.
            if (disposing)
            {
                if (this.defaultFontRegular != null)
                {
                    this.defaultFontRegular.Dispose();
                    this.defaultFontRegular = null;
                }

                if (this.defaultFontBold != null)
                {
                    this.defaultFontBold.Dispose();
                    this.defaultFontBold = null;
                }

                if (this.smallDefaultFontRegular != null)
                {
                    this.smallDefaultFontRegular.Dispose();
                    this.smallDefaultFontRegular = null;
                }

                if (this.smallDefaultFontBold != null)
                {
                    this.smallDefaultFontBold.Dispose();
                    this.smallDefaultFontBold = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
