/*
 * A splash-screen user control that shows a prompt line, a status line and a progress bar while
 * the local terminal starts. The ISplashScreen Show and Hide only change its z-order among sibling
 * controls; they do not toggle visibility. Every setter runs its UI change directly on the UI
 * thread, or queues it with BeginInvoke from any other thread, so callers on worker threads never
 * block. Write and the slot-taking Clear send slot 0 to the prompt and every other slot to the
 * status message.
 */
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.LocalTerminal
{
    /// <summary>
    /// Control to display while starting the local HSM machine terminal
    /// </summary>
    public partial class ConnectControl : UserControl, ISplashScreen
    {
        public ConnectControl()
        {
            this.InitializeComponent();
            // Outside design mode, the placeholder texts set by InitializeComponent are blanked,
            // so nothing shows until a caller writes a prompt or status.
            if (!this.DesignMode)
            {
                this.statusLabel.Text = string.Empty;
                this.promptLabel.Text = string.Empty;
            }
            this.statusLabel.UseCompatibleTextRendering = true;
            this.promptLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Only raises the control above its siblings; a control hidden some other way stays
        /// hidden.
        /// </summary>
        void ISplashScreen.Show()
        {
            this.BringToFront();
        }

        void ISplashScreen.Hide()
        {
            this.SendToBack();
        }

        /// <summary>
        /// Percentage complete [0 - 100]
        /// </summary>
        public int ProgressPercent
        {
            get { return progressBar.Value; }
            set
            {
                // Clamps to 0..100 before use, e.g. -5 becomes 0, 150 becomes 100 and 42 stays 42,
                // so the progress bar never receives an out-of-range value.
                value = Math.Max(value, 0);
                value = Math.Min(value, 100);
                // The lambda captures the already clamped value, so a deferred BeginInvoke applies
                // the same number the caller meant.
                Action a = () =>
                {
                    progressBar.Value = value;
                    // Show the progress bar only when the value is positive
                    progressBar.Visible = value > 0;
                };
                // BeginInvoke returns before the UI thread runs the action, so the getter can
                // still return the old value right after a set from a worker thread.
                if (InvokeRequired)
                    BeginInvoke(a);
                else
                    a.Invoke();
            }
        }

        /// <summary>
        /// Status string 0
        /// </summary>
        public string Prompt
        {
            get { return promptLabel.Text; }
            set 
            {
                Action a = () => 
                {
                    promptLabel.Text = value;
                };
                if (InvokeRequired)
                    BeginInvoke(a);
                else
                    a.Invoke();
            }
        }

        /// <summary>
        /// Status string 1
        /// </summary>
        public string StatusMessage
        {
            get { return statusLabel.Text; }
            set 
            {
                Action a = () =>
                {
                    statusLabel.Text = value;
                };
                if (InvokeRequired)
                    BeginInvoke(a);
                else
                    a.Invoke();
            }
        }

        /// <summary>
        /// Sets the text for the given status slot
        /// </summary>
        public void Write(int slotIndex, string text)
        {
            // Any index other than 0, including negative ones, selects the status message.
            if (slotIndex == 0)
                Prompt = text;
            else
                StatusMessage = text;
        }

        /// <summary>
        /// Clears the status slot
        /// </summary>
        public void Clear(int slotIndex)
        {
            if (slotIndex == 0)
                Prompt = string.Empty;
            else
                StatusMessage = string.Empty;

        }

        /// <summary>
        /// Clears the splash screen entirely
        /// </summary>
        public void Clear()
        {
            ProgressPercent = 0;
            // The chained assignment gives StatusMessage the value of the assignment expression,
            // which is string.Empty, not a re-read of Prompt, which may still be queued.
            StatusMessage = Prompt = string.Empty;
        }


    }
}
