/*
 * Shows a one-line status bar made of a bold status text, an HH:mm clock and four 16-pixel icons
 * (status, message, USB and access level), two of which can blink. The constructor builds the
 * child controls and starts a timer that refreshes the clock. It also shows the time at once and
 * then scales the fonts from the screen's horizontal DPI. The public properties pass values
 * straight through to the matching child control, and the timer is released through the shared
 * components container when the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// A custom control used to show status information.
    /// </summary>
    public class StatusBarControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Reference resolution for the font factor: at 120 dpi the factor becomes 120 / 96 = 1.25.
        /// </summary>
        const float DesignDpi = 96;              // designtime dpi

        /// <summary>
        /// A Windows Forms timer, so TimerTick runs on the UI thread and can set the label text
        /// directly.
        /// </summary>
        private readonly Timer timer;

        // The actual font scaling factor. We do not scale the fonts UP, which means that the scaling factor must never be below 1.
        float fontScalingFactor = 1;
        
        #region control initialisation

        private System.ComponentModel.IContainer components;
        private TitledLabel statusLabel;
        private System.Windows.Forms.Label clockLabel;
        private BlinkingPictureBox imageControl;
        private BorderContainer contentPanel;
        private PictureBox usbPictureBox;
        private BlinkingPictureBox messagePictureBox;
        private PictureBox AccessLevelPictureBox;

        /// <summary>
        ///		Constructor
        /// </summary>
        public StatusBarControl()
        {
            InitializeComponent();
            timer = new Timer();
            timer.Interval = 10000;
            timer.Tick += TimerTick;
            timer.Enabled = true;
            // Registering the timer with components lets Dispose release it together with the
            // designer components, so it needs no separate cleanup.
            components.Add(timer);
            // Fills the clock immediately; otherwise the designer placeholder "##:##" would show
            // until the first tick 10 seconds later.
            UpdateClock();

            // Force the clock label to use GDI+ text rendering
            clockLabel.UseCompatibleTextRendering = true;

            // Font scaling: determine Graphics devices's horizontal DPI (= resolution in dot-per-inch)
            using (Graphics gr = CreateGraphics())
            {
                // The Graphics object is only used to read DpiX and is disposed right after;
                // whether the fonts change is decided by the FontScalingFactor setter.
                if (gr.DpiX >= 0)
                    FontScalingFactor = gr.DpiX / DesignDpi;
            }
        }

        /// <summary>
        /// Font scaling factor
        /// </summary>
        private float FontScalingFactor
        {
            get
            {
                return fontScalingFactor;
            }
            set
            {
                // Only a value at or above the current factor, which starts at 1, is applied. For
                // example, 72 dpi gives 0.75, which is ignored, so the fonts keep their designer
                // size of 10 points. At 120 dpi the factor 1.25 is applied and gives 10 / 1.25 = 8
                // point fonts.
                if (fontScalingFactor <= value)
                {
                    // The factor is stored before the font sizes are computed, because they divide
                    // by the new value.
                    fontScalingFactor = value;

                    // Adjust font sizes.
                    statusLabel.Font = new System.Drawing.Font("Tahoma", 10 / fontScalingFactor, (System.Drawing.FontStyle.Bold));
                    clockLabel.Font = new System.Drawing.Font("Tahoma", 10 / fontScalingFactor, (System.Drawing.FontStyle.Regular));

                    // The control's own font is replaced as well, not just the two labels.
                    this.Font = new System.Drawing.Font("Tahoma", 10 / fontScalingFactor, (System.Drawing.FontStyle.Regular));
                }
            }
        }

        /// <summary>
        /// Shows an icon loaded from imageList
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(null)]
        public Image StatusIcon
        {
            set
            {
                // Setting null clears the icon from the status slot.
                imageControl.Image = value;
            }
            get
            {
                return imageControl.Image;
            }
        }

        /// <summary>
        /// Blinking time for the status icon in milliseconds. Disables blinking for negative values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(0)]
        public int IconOnTime
        {
            set
            {
                // This value is forwarded to the blinking picture box, which decides how it is
                // interpreted.
                imageControl.OnTime = value;
            }
            get
            {
                return imageControl.OnTime;
            }
        }

        /// <summary>
        /// Shows an icon loaded from imageList
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(null)]
        public Image UsbIcon
        {
            set
            {
                usbPictureBox.Image = value;
            }
            get
            {
                return usbPictureBox.Image;
            }
        }

        /// <summary>
        /// Shows an icon loaded from imageList
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(null)]
        public Image MessageIcon
        {
            set
            {
                // The message icon is the second blinking box; its blink time is set separately
                // through MessageIconOnTime.
                messagePictureBox.Image = value;
            }
            get
            {
                return messagePictureBox.Image;
            }
        }

        /// <summary>
        /// Blinking time for the status icon in milliseconds. Disables blinking for negative values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(0)]
        public int MessageIconOnTime
        {
            set
            {
                messagePictureBox.OnTime = value;
            }
            get
            {
                return messagePictureBox.OnTime;
            }
        }

        /// <summary>
        /// Shows an icon loaded from imageList
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(null)]
        public Image AccessLevelIcon
        {
            set
            {
                AccessLevelPictureBox.Image = value;
            }
            get
            {
                return AccessLevelPictureBox.Image;
            }
        }

        /// <summary>
        /// Gets or sets the status text.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue("status text")]
        public string StatusText
        {
            get
            {
                return statusLabel.Text;
            }
            set
            {
                // Null is turned into an empty string, so the label is never given null.
                if (value == null)
                {
                    value = "";
                }

                statusLabel.Text = value;
            }
        }
        #endregion

        #region methods

        #region timer

        /// <summary>
        /// Updates the clock.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            UpdateClock();
        }

        /// <summary>
        /// Update the clock.
        /// </summary>
        private void UpdateClock()
        {
            // The time is read from AppEnvironment.CurrentTime, not the system clock. Because of
            // the 10-second tick, the shown minute can lag by up to 10 seconds.
            DateTime dt = AppEnvironment.CurrentTime;
            // Invariant culture with HH gives 24-hour time with leading zeros, so 9:05 pm shows as
            // "21:05". The same DateTime is passed twice to fill both placeholders.
            clockLabel.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0:HH}:{1:mm}", dt, dt);
        }
        #endregion

        /// <summary>
        ///		Clean up any Resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing &&
                (components != null))
            {
                // This disposes the timer added in the constructor, which stops further clock
                // updates.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region component designer generated code
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contentPanel = new BorderContainer(components);
            this.AccessLevelPictureBox = new System.Windows.Forms.PictureBox();
            this.messagePictureBox = new BlinkingPictureBox();
            this.usbPictureBox = new System.Windows.Forms.PictureBox();
            this.imageControl = new BlinkingPictureBox();
            this.clockLabel = new System.Windows.Forms.Label();
            this.statusLabel = new TitledLabel();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.messagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageControl)).BeginInit();
            this.SuspendLayout();
            //
            // contentPanel
            //
            this.contentPanel.BackColor = System.Drawing.SystemColors.Window;
            this.contentPanel.BorderLeft = false;
            this.contentPanel.BorderRight = false;
            this.contentPanel.BorderTop = false;
            this.contentPanel.Controls.Add(this.AccessLevelPictureBox);
            this.contentPanel.Controls.Add(this.messagePictureBox);
            this.contentPanel.Controls.Add(this.usbPictureBox);
            this.contentPanel.Controls.Add(this.imageControl);
            this.contentPanel.Controls.Add(this.clockLabel);
            this.contentPanel.Controls.Add(this.statusLabel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(242, 27);
            this.contentPanel.TabIndex = 3;
            //
            // AccessLevelPictureBox
            //
            this.AccessLevelPictureBox.Location = new System.Drawing.Point(136, 4);
            this.AccessLevelPictureBox.Name = "AccessLevelPictureBox";
            this.AccessLevelPictureBox.Size = new System.Drawing.Size(16, 16);
            //
            // messagePictureBox
            //
            this.messagePictureBox.Location = new System.Drawing.Point(168, 4);
            this.messagePictureBox.Name = "messagePictureBox";
            this.messagePictureBox.Size = new System.Drawing.Size(16, 16);
            //
            // usbPictureBox
            //
            this.usbPictureBox.Location = new System.Drawing.Point(152, 4);
            this.usbPictureBox.Name = "usbPictureBox";
            this.usbPictureBox.Size = new System.Drawing.Size(16, 16);
            //
            // imageControl
            //
            this.imageControl.Location = new System.Drawing.Point(184, 4);
            this.imageControl.Name = "imageControl";
            this.imageControl.OnTime = 0;
            this.imageControl.Size = new System.Drawing.Size(16, 16);
            //
            // clockLabel
            //
            this.clockLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.clockLabel.Location = new System.Drawing.Point(200, 3);
            this.clockLabel.Name = "clockLabel";
            this.clockLabel.Size = new System.Drawing.Size(40, 21);
            this.clockLabel.Text = "##:##";
            this.clockLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // statusLabel
            //
            this.statusLabel.BackColor = System.Drawing.SystemColors.Window;
            this.statusLabel.DrawLine = false;
            this.statusLabel.Font = new System.Drawing.Font("Tahoma", 10F, (System.Drawing.FontStyle.Bold));
            this.statusLabel.Location = new System.Drawing.Point(3, 3);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(159, 20);
            this.statusLabel.TabIndex = 4;
            this.statusLabel.Text = "title";
            this.statusLabel.TextMargin = 0;
            this.statusLabel.Title = "";
            //
            // StatusBarControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.contentPanel);
            this.Font = new System.Drawing.Font("Tahoma", 10F, (System.Drawing.FontStyle.Regular));
            this.Name = "StatusBarControl";
            this.Size = new System.Drawing.Size(242, 27);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.messagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
