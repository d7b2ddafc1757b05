using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// A 100 x 100 box with a black border and a centred animated image that advances every 200 ms.
    /// </summary>
    public class LoadingControl : UserControl
    {

        #region member variables

        // icons for the progress bar
        private readonly AnimatedImage animatedImage;

        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly OffScreen offScreen = new OffScreen();

        #endregion

        #region control initialization

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// creates an instance.
        /// </summary>
        public LoadingControl()
        {
            // This call is needed for the Designer.
            InitializeComponent();

            // All painting happens in Paint with double buffering and no separate background
            // erase, which avoids flicker on each animation frame.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Paint += this.HandlePaint;

            // Load animated image for progress bar
            animatedImage = AnimatedImage.FromBitmap(3, TerminalImages.Loading);

            // Setup a timer used to animate the progress bar
            timer.Interval = 200;
            timer.Tick += this.HandleTimer;
            // Animation starts as soon as the control is created, not when it becomes visible.
            timer.Enabled = true;

            // The off-screen buffer is sized once, from the designer size of 100 x 100. Later size
            // changes do not resize it.
            offScreen.SetSize(Size);
        }

        /// <summary>
        /// Invalidates the control each tick of the timer.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleTimer(object sender, EventArgs e)
        {
            // Move to the next frame first so that the repaint queued by Invalidate draws it.
            animatedImage.SelectNextFrame();

            Invalidate();
        }

        /// <summary>
        /// Draws the control.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event arguments.</param>
        private void HandlePaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            using (Pen pen = new Pen(Color.Black))
            {
                Size sz = ClientSize;
                // Width minus 1 and height minus 1 keep the right and bottom border lines inside
                // the client area.
                g.DrawRectangle(pen, 0, 0, sz.Width - 1, sz.Height - 1);

                if (animatedImage != null)
                {
                    int animatedImageWidht = animatedImage.Width;
                    int animatedImageHeight = animatedImage.Height;
                    
                    // Draw to offscreen buffer
                    Rectangle target = new Rectangle(sz.Width / 2 - animatedImageWidht / 2, sz.Height / 2 - animatedImageHeight / 2, animatedImageWidht, animatedImageHeight);
                    // The image is drawn into the off-screen buffer, which is then copied to the
                    // screen in one step.
                    animatedImage.Draw(offScreen.GetGraphics(), target);
                }
            }

            // Transfer content
            offScreen.DrawTo(e.Graphics);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
                offScreen.Dispose();
            }
            if (disposing &&
                (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // WaitControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "WaitControl";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
