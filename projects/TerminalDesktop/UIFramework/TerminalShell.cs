using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using NLog;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Implements the terminal shell
    /// </summary>
    public class TerminalShell : ITerminalShell, IDisposable
    {
        private bool busy;
        private bool disposed;
        /// <summary>
        /// Null until ActivityTimer is set. The shell disposes whichever instance it holds when the
        /// shell is disposed.
        /// </summary>
        private UserActivityTimer userActivityTimer = null;
        private AccessLevels currentAccessLevel;


        /// <summary>
        /// The winform of the application
        /// </summary>
        private readonly Control form;

        /// <summary>
        /// The host that the terminal is loaded into
        /// </summary>
        private readonly Control host;

        /// <summary>
        /// The actual terminal control
        /// </summary>
        private readonly TerminalControl terminalControl;

        /// <summary>
        /// The loading control
        /// </summary>
        private readonly LoadingControl loadingControl;

        /// <summary>
        /// The loading form
        /// </summary>
        private readonly Form loadingForm;

        /// <summary>
        /// Synchronisation context bound to the UI thread
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;

        /// <summary>
        /// A reference to the action manager instance.
        /// </summary>
        private IUserActionManager userActionManager;

        /// <summary>
        /// Event raised when the user presses a key
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyDown;

        /// <summary>
        /// event raised when the users releases a key
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyUp;

        /// <summary>
        /// Initializes a new instance of the TerminalShell class.
        /// </summary>
        /// <param name="form">The winform of the application</param>
        /// <param name="host">The host that the terminal is loaded into</param>
        public TerminalShell(Control form, Control host)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            if (host == null)
            {
                throw new ArgumentNullException("host");
            }

            this.form = form;
            this.host = host;

            // Posts and sends are marshalled through the host. Once the host is disposed they are
            // dropped without running.
            synchronizationContext = new FormsSynchronizationContext(host);

            // Fixed 100 x 100, borderless and topmost. Equal minimum and maximum sizes keep the
            // size from changing.
            loadingForm = new Form
            {
                MaximizeBox = false,
                MinimizeBox = false,
                Size = new System.Drawing.Size(100, 100),
                FormBorderStyle = FormBorderStyle.None,
                TopMost = true,
                ShowInTaskbar = false,
                MaximumSize = new Size(100, 100),
                MinimumSize = new Size(100, 100),
            };

            loadingControl = new LoadingControl();
            loadingForm.Controls.Add(loadingControl);
            loadingControl.Location = new Point(0, 0);
            loadingControl.Dock = DockStyle.Fill;

            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            // Centres the form on the primary screen. Example: a 1920 x 1080 screen at (0, 0) and
            // a 100 x 100 control give (910, 490).
            loadingForm.Location = new Point(bounds.Left + (bounds.Width / 2) - (loadingControl.Width / 2), bounds.Top + (bounds.Height / 2) - (loadingControl.Height / 2));


            // Dock Fill makes the given size only a starting value; the host decides the real
            // size.
            terminalControl = new TerminalControl
            {
                BackColor = System.Drawing.SystemColors.Window,
                Dock = DockStyle.Fill,
                Location = new Point(0, 0),
                Size = new System.Drawing.Size(238, 295),
                TabIndex = 0
            };


            // Add the terminal component to the host
            this.host.Controls.Clear();
            // The host is cleared first, so it holds only the terminal control. Earlier children
            // are removed but not disposed.
            this.host.Controls.Add(terminalControl);

            // Wire up events required for implementing the ITerminalShell interface
            form.KeyUp += this.HandleKeyUp;
            // The form events forward every key. The global preview events below also reset the
            // inactivity timer.
            form.KeyDown += this.HandleKeyDown;
            // These are static events. They keep a reference to this shell until Dispose
            // unsubscribes.
            KeyPreviewForm.GlobalKeyDown += this.HandleGlobalKeyDown;
            KeyPreviewForm.GlobalKeyUp += this.HandleGlobalKeyUp;
        }

        #region IDisposable implementation

        /// <summary>
        /// Disposes the instance
        /// </summary>
        public void Dispose()
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposed)
            {
                KeyPreviewForm.GlobalKeyDown -= this.HandleGlobalKeyDown;
                KeyPreviewForm.GlobalKeyUp -= this.HandleGlobalKeyUp;

                form.KeyUp -= this.HandleKeyUp;
                form.KeyDown -= this.HandleKeyDown;

                // The host must be disposed on its own thread. From another thread the dispose is
                // only queued, so the host can still exist when Dispose returns.
                Action action = () => host.Dispose();

                if (host.InvokeRequired)
                {
                    host.BeginInvoke(action);
                }
                else
                {
                   action();
                }

                // The shell owns the activity timer that was handed over through ActivityTimer.
                if (userActivityTimer != null)
                {
                    userActivityTimer.Dispose();
                    userActivityTimer = null;
                }

                disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the UserActionManager.
        /// </summary>
        public IUserActionManager UserActionManager
        {
            get
            {
                return userActionManager;
            }
            set
            {
                userActionManager = value;

                if (terminalControl.MenuBar != null)
                {
                    // The menu bar gets the same manager so its items query availability through
                    // it.
                    terminalControl.MenuBar.UserActionManager = value;
                }
            }
        }

        /// <summary>
        /// Activates the terminal shell.
        /// </summary>
        public void Activate()
        {
        }

        /// <summary>
        /// Deactivates the terminal shell.
        /// </summary>
        public void Deactivate()
        {
        }

        /// <summary>
        /// Gets the synchronization context bound to the underlying shell.
        /// </summary>
        public SynchronizationContext SynchronizationContext
        {
            get { return synchronizationContext; }
        }

        /// <summary>
        /// Shows a message box.
        /// </summary>
        /// <param name="text">The content of the dialog</param>
        /// <param name="caption">The caption of the dialog</param>
        /// <param name="messagingActions">List of items for the listbox</param>
        /// <param name="icon">The icon type in the dialog</param>
        /// <param name="defaultAction">Index of the default action</param>
        public void ShowMessage(string text, string caption, IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, int defaultAction)
        {
            // The final false selects the non-modal counterpart of ShowMessageDialog. No choice is
            // returned.
            MessageDialog.Show(terminalControl, text, caption, messagingActions, icon, defaultAction, false);
        }

        /// <summary>
        /// Shows a message box.
        /// </summary>
        /// <param name="id">The id of the dialog.</param>
        /// <param name="text">The content of the dialog</param>
        /// <param name="caption">The caption of the dialog</param>
        /// <param name="messagingActions">List of items for the listbox</param>
        /// <param name="icon">The icon type in the dialog</param>
        /// <param name="defaultAction">Index of the default action</param>
        public void ShowMessage(object id, string text, string caption, IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, int defaultAction)
        {
            // The id is what CloseDialog uses to close this dialog later.
            MessageDialog.Show(terminalControl, id, text, caption, messagingActions, icon, defaultAction, false);
        }

        /// <summary>
        /// Shows a message box modally and returns the message action chosen.
        /// </summary>
        /// <param name="text">The content of the dialog</param>
        /// <param name="caption">The caption of the dialog</param>
        /// <param name="messagingActions">List of items for the listbox</param>
        /// <param name="icon">The icon type in the dialog</param>
        /// <param name="defaultAction">Index of the default action</param>
        /// <returns>Selected action</returns>
        public MessageAction ShowMessageDialog(string text, string caption, IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, int defaultAction)
        {
            return MessageDialog.Show(terminalControl, text, caption, messagingActions, icon, defaultAction, true);
        }

        /// <summary>
        /// Shows a message box modally and returns the message action chosen.
        /// </summary>
        /// <param name="id">The id of the dialog.</param>
        /// <param name="text">The content of the dialog</param>
        /// <param name="caption">The caption of the dialog</param>
        /// <param name="messagingActions">List of items for the listbox</param>
        /// <param name="icon">The icon type in the dialog</param>
        /// <param name="defaultAction">Index of the default action</param>
        /// <returns>Selected action</returns>
        public MessageAction ShowMessageDialog(object id, string text, string caption, IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, int defaultAction)
        {
            // The final true waits for the user's choice and returns it.
            return MessageDialog.Show(terminalControl, id, text, caption, messagingActions, icon, defaultAction, true);
        }

        /// <summary>
        /// Closes an open message dialog.
        /// </summary>
        /// <param name="id">The id of the dialog</param>
        public void CloseDialog(object id)
        {
            MessageDialog.Close(id);
        }

        /// <summary>
        /// Gets a value indicating whether a message box is active and shown.
        /// </summary>
        public bool IsShowingMessage
        {
            get { return MessageDialog.IsDialogActive; }
        }

        /// <summary>
        /// Gets a value indicating whether the code is currently running in the UI thread.
        /// </summary>
        public bool IsUIThread
        {
            // WinForms reports InvokeRequired as false while the host has no window handle, so
            // before the handle exists this returns true on any thread.
            get { return !host.InvokeRequired; }
        }

        /// <summary>
        /// Gets or sets the ContentControl shown in the terminal
        /// </summary>
        public IScreenView ContentControl
        {
            get
            {
                return terminalControl.ContentControl;
            }
            set
            {
                terminalControl.ContentControl = value;
            }
        }

        /// <summary>
        /// Shows the actions in the menubar.
        /// </summary>
        public void ShowActions()
        {
            terminalControl.MenuBar.ShowActions();
        }

        /// <summary>
        /// Executes the default menu action.
        /// </summary>
        public void ExecuteDefaultAction()
        {
            terminalControl.MenuBar.ExecuteDefaultAction();
        }

        /// <summary>
        /// Clears the terminal menu.
        /// </summary>
        public void ClearMenu()
        {
            terminalControl.MenuBar.ClearMenu();
        }

        /// <summary>
        /// Closes the menubar.
        /// </summary>
        public void CloseActions()
        {
            terminalControl.MenuBar.CloseMenu();
        }

        /// <summary>
        /// Adds a menu separator
        /// </summary>
        public void AddMenuSeparator()
        {
            terminalControl.MenuBar.AddSeparator();
        }

        /// <summary>
        /// Adds an action to the menu.
        /// </summary>
        /// <param name="path">Path for the menu</param>
        /// <param name="addSeparator">True if separator must be added before the menu item.</param>
        /// <param name="action">Action to be added</param>
        public void AddToMenu(IEnumerable<string> path, bool addSeparator, IUserAction action)
        {
            if (addSeparator)
            {
                terminalControl.MenuBar.AddSeparator();
            }

            terminalControl.MenuBar.AddToMenu(path, action);
        }

        /// <summary>
        /// Should be called after all the Associate calls has been completed.
        /// </summary>
        public void UpdateMenuState()
        {
            terminalControl.MenuBar.UpdateMenu();
        }

        /// <summary>
        /// Sets the default action in the menubar
        /// </summary>
        /// <param name="action">The action that should be set as default</param>
        public void SetDefaultAction(IUserAction action)
        {
            terminalControl.MenuBar.SetDefaultAction(action);
        }

        /// <summary>
        /// Property to change the text shown in the status bar of the shell
        /// </summary>
        public string StatusText
        {
            get
            {
                return terminalControl.StatusBar.StatusText;
            }
            set
            {
                terminalControl.StatusBar.StatusText = value;
            }
        }

        /// <summary>
        /// Property to change the icon show in the terminal statusbar
        /// </summary>
        public Image StatusIcon
        {
            get
            {
                return terminalControl.StatusBar.StatusIcon;
            }
            set
            {
                // object.Equals handles null on either side. The picture box is only assigned when
                // the image actually changes.
                if (!Equals(StatusIcon, value))
                {
                    terminalControl.StatusBar.StatusIcon = value;
                }
            }
        }

        /// <summary>
        /// If the usb stick is mounted
        /// </summary>
        bool ITerminalShell.UsbIcon
        {
            get
            {
                // Any non-null image counts as mounted, including one set through the public
                // UsbIcon property. Both properties share one picture box.
                if (terminalControl.StatusBar.UsbIcon == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (value)
                {
                    terminalControl.StatusBar.UsbIcon = TerminalImages.MountedUsbIcon;
                }
                else
                {
                    terminalControl.StatusBar.UsbIcon = null;
                }
            }
        }

        /// <summary>
        /// State of the message icon
        /// </summary>
        public bool MessageIcon
        {
            get
            {
                return terminalControl.StatusBar.MessageIcon != null;
            }
            set
            {
                if (value)
                {
                    terminalControl.StatusBar.MessageIcon = TerminalImages.PendingMessagesIcon;
                    // Blinks with a 500 ms on time while messages are pending. Clearing turns off
                    // blinking before removing the image.
                    terminalControl.StatusBar.MessageIconOnTime = 500;
                }
                else
                {
                    terminalControl.StatusBar.MessageIconOnTime = 0;
                    terminalControl.StatusBar.MessageIcon = null;
                }
            }
        }

        /// <summary>
        /// The getter returns the stored flags, not a value derived from the icon.
        /// </summary>
        public AccessLevels UserRole
        {
            get
            {
                return currentAccessLevel;
            }
            set
            {
                currentAccessLevel = value;

                // Flags are checked in priority order: if both are set, Tuner's icon wins over
                // Operator's. With neither flag, no icon is shown.
                if ((value & AccessLevels.Tuner) > 0)
                {
                    terminalControl.StatusBar.AccessLevelIcon = TerminalImages.ServiceUserLevel;
                }
                else if ((value & AccessLevels.Operator) > 0)
                {
                    terminalControl.StatusBar.AccessLevelIcon = TerminalImages.ExtendedUserLevel;
                }
                else
                {
                    terminalControl.StatusBar.AccessLevelIcon = null;
                }
            }
        }

        /// <summary>
        /// Property to change the icon show in the terminal statusbar
        /// </summary>
        public Image UsbIcon
        {
            get
            {
                return terminalControl.StatusBar.UsbIcon;
            }
            set
            {
                terminalControl.StatusBar.UsbIcon = value;
            }
        }

        /// <summary>
        /// Blinking time for the status icon in milliseconds.
        /// Zero or negative to disable blinking.
        /// </summary>
        public int StatusIconOnTime
        {
            get
            {
                return terminalControl.StatusBar.IconOnTime;
            }
            set
            {
                // Assigns only on change.
                if (StatusIconOnTime != value)
                {
                    terminalControl.StatusBar.IconOnTime = value;
                }
            }
        }

        /// <summary>
        /// Sets a user activity timer instance which should be reset on all relevant UI events.
        /// </summary>
        public UserActivityTimer ActivityTimer
        {
            set
            {
                // Null is rejected, so a timer cannot be removed through this setter.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                userActivityTimer = value;
            }
        }

        /// <summary>
        /// Used to set the terminal to busy mode
        /// This will change the cursor to a wait cursor if true.
        /// </summary>
        public bool IsBusy
        {
            get { return busy; }
            set
            {
                // The cursor is only touched on a real change of state. It is set on the terminal
                // control, and children without their own cursor show it too.
                if (busy != value)
                {
                    busy = value;
                    terminalControl.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Captures the visible screen and saved it to the specified file
        /// </summary>
        /// <param name="name">The file name</param>
        /// <param name="path">The directory where the file will be saved.</param>
        public void CaptureScreen(string name, string path)
        {
            // The area is the terminal control's client rectangle, whose origin is always (0, 0).
            ScreenCapturer.Capture(name, path, terminalControl.ClientRectangle);
        }

        /// <summary>
        /// Optimize the display output, e.g. for speed.
        /// </summary>
        public void Optimize()
        {
        }

        /// <summary>
        /// Runs the action in the UI thread.
        /// </summary>
        /// <param name="action">The action to run.</param>
        public void RunInUIThread(Action action)
        {
            Control ctrl = host;

            // From a worker thread the action is only queued and runs later on the UI thread. On
            // the UI thread it runs before this method returns. Before the host has a handle, it
            // runs on the calling thread.
            if (ctrl.InvokeRequired)
            {
                ctrl.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Managing user interface representation. This method brings window in front of any other windows.
        /// </summary>
        public void Show()
        {
            if (host != null)
            {
                host.BringToFront();
            }
        }

        /// <summary>
        /// Capture keypress from the form for keydown.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Key event data</param>
        private void HandleGlobalKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Any key anywhere postpones the inactivity callback, but only while the timer runs.
            if (userActivityTimer != null && userActivityTimer.IsStarted)
            {
                userActivityTimer.Reset();
            }

            // forward debug keys and screen capture keys

            if (KeyDown != null)
            {
                // Only F11, F3 and Print Screen are forwarded from the global preview. Other keys
                // reach KeyDown only through the form's own event.
                if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F3 ||
                    e.KeyCode == Keys.Snapshot)
                {
                    KeyDown(sender, e);
                }
            }
        }
        
        /// <summary>
        /// Capture keypress from the form for keyup.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Key event data</param>
        private void HandleGlobalKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (userActivityTimer != null && userActivityTimer.IsStarted)
            {
                userActivityTimer.Reset();
            }

            // forward debug keys and screen capture keys

            if (KeyUp != null)
            {
                if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F3 ||
                    e.KeyCode == Keys.Snapshot)
                {
                    // The original sender is passed on unchanged.
                    KeyUp(sender, e);
                }
            }
        }

        /// <summary>
        /// Forwards key down events
        /// </summary>
        /// <param name="sender">The event source</param>
        /// <param name="e">The event arguments</param>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Forwards every key. This path does not reset the inactivity timer.
            if (KeyDown != null)
            {
                KeyDown(sender, e);
            }
        }

        /// <summary>
        /// Forwards key up events
        /// </summary>
        /// <param name="sender">The event source</param>
        /// <param name="e">The event arguments</param>
        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            if (KeyUp != null)
            {
                KeyUp(sender, e);
            }
        }
    }

    /// <summary>
    /// Marshals work to the thread of the given control. After the control is disposed, work is
    /// dropped instead of throwing.
    /// </summary>
    internal sealed class FormsSynchronizationContext : SynchronizationContext
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(FormsSynchronizationContext).FullName);

        private readonly Control control;

        public FormsSynchronizationContext(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            this.control = control;
        }

        public override void Post(SendOrPostCallback action, object state)
        {
            // A disposed control means the callback never runs, and the caller is not told.
            if (control.IsDisposed)
            {
                return; // if the control has been disposed we silently swallow
            }

            try
            {
                // BeginInvoke returns at once. Exceptions thrown by the callback itself surface
                // later on the UI thread, not here.
                control.BeginInvoke(action, state);
            }
            catch (Exception ex)
            {
                // Swallow exception that will occur if the control has been disposed
                // in between the check above and the BeginInvoke call
                logger.InfoException("Post()", ex);
            }
        }

        /// <summary>
        /// Send always returns normally. Any exception, including one thrown by the callback, is
        /// logged at Info level and swallowed.
        /// </summary>
        public override void Send(SendOrPostCallback action, object state)
        {
            if (control.IsDisposed)
            {
                return; // if the control has been disposed we silently swallow
            }

            try
            {
                // On the UI thread, or before the control has a handle, the callback runs directly
                // on the calling thread.
                if (control.InvokeRequired)
                {
                    control.Invoke(action, state);
                }
                else
                {
                    action(state);
                }
            }
            catch (Exception ex)
            {
                // Swallow exception that will occur if the control has been disposed
                // in between the check above and the Invoke call
                logger.InfoException("Send()", ex);
            }
        }
    }
}
