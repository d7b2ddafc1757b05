namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System.Windows.Forms;
    using NLog;

    /// <summary>
    /// Every instance forwards its key events into static events shared by all forms. Handlers
    /// therefore receive keys from whichever form has them. Static events hold their subscribers
    /// strongly until they unsubscribe.
    /// </summary>
    public class KeyPreviewForm : Form
    {
        /// <summary>
        /// Raised when key is pressed on whole screen ..
        /// </summary>
        public static event KeyEventHandler GlobalKeyDown;

        /// <summary>
        /// Raised when key is released on whole screen ..
        /// </summary>
        public static event KeyEventHandler GlobalKeyUp;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyPreviewForm"/> class.
        /// </summary>
        public KeyPreviewForm()
        {
            this.ShowInTaskbar = false;
            // With KeyPreview, the form sees keys before the focused child control does.
            this.KeyPreview = true;

            // make sure these listeners are set up exactly once from all derived objects ...

            this.KeyDown += this.HandleGlobalKeyDown;
            this.KeyUp += this.HandleGlobalKeyUp;
        }

        /// <summary>
        /// Lets other code feed keys into the global stream as if they had been pressed.
        /// </summary>
        public static void OnGlobalKeyUp(object sender, KeyEventArgs e)
        {
            if (GlobalKeyUp != null)
            {
                GlobalKeyUp(sender, e);
            }
        }

        public static void OnGlobalKeyDown(object sender, KeyEventArgs e)
        {
            if (GlobalKeyDown != null)
            {
                GlobalKeyDown(sender, e);
            }
        }

        /// <summary>
        /// Handle onKeyDown event.
        /// </summary>
        /// <summary>
        /// Raises KeyDown as if the key had been pressed on this form.
        /// </summary>
        public void RaiseKeyDown(KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        private void HandleGlobalKeyDown(object sender, KeyEventArgs e)
        {
            if (GlobalKeyDown != null)
            {
                GlobalKeyDown(sender, e);
            }
        }

        /// <summary>
        /// Handle onKeyUp event.
        /// </summary>
        private void HandleGlobalKeyUp(object sender, KeyEventArgs e)
        {
            if (GlobalKeyUp != null)
            {
                GlobalKeyUp(sender, e);
            }
        }
    }
}
