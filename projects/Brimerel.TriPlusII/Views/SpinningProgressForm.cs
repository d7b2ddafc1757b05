namespace Brimerel.TriPlusII.Views
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A small borderless window with a running progress bar, shown while the instrument works.
    /// </summary>
    public class SpinningProgressForm : Form
    {
        public SpinningProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            Text = "Please wait...";
            ClientSize = new Size(260, 40);
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30, Dock = DockStyle.Fill });
        }
    }
}
