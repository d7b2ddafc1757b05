/*
 * Hosts the remote terminal's on-screen keypad around a panel that holds the terminal view, with a
 * splash screen placed over the same area. Key messages that reach the control are previewed and
 * sent first to KeyPreviewForm's global handlers and then to the control's own key events. Pending
 * character messages are dropped when a handler suppresses the key press. The A, B, Back and Stop
 * buttons and the wheel picture turn clicks into keys through PressKey. On this form it raises
 * Escape and F3 directly through that same key path; otherwise it brings the active form forward
 * and uses SendKeys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using NLog;

using Telbezo.Palplus.Integration.Apps.ConnectControl;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal
{
    public class RemoteTerminalControl : UserControl
    {
        /// <summary>
        /// Win32 window message identifiers used to tell key-down, key-up and character messages
        /// apart in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_SYSCHAR = 0x0106;
        private const int WM_IME_CHAR = 0x0286;

        private IContainer components;
        private Telbezo.Palplus.LocalTerminal.UIFramework.TerminalHostPanel terminalControlHost;
        private PictureBox wheel;
        private ConnectControl splashScreen;
        private TerminalButton stopButton;
        private TerminalButton backButton;
        private TerminalButton bButton;
        private TerminalButton aButton;
        private static readonly Logger logger = LogManager.GetLogger(typeof(RemoteTerminalControl).FullName);

        public RemoteTerminalControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is the initial view, generally provided to the user when connecting to a remote
        /// terminal.  It displays the progress of the connection process to serve as feedback
        /// until the connection to the terminal is fully established.
        /// </summary>
        public ConnectControl SplashScreen
        {
            get
            {
                return splashScreen;
            }
        }

        #region KEYS
        /// <summary>
        /// Intercepts key events and routes them to the currently active window.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Character messages (WM_CHAR, WM_SYSCHAR, WM_IME_CHAR) bypass this handling and go
            // straight to the base preview.
            KeyEventArgs keyArgs = null;

            if (m.Msg != WM_CHAR && m.Msg != WM_SYSCHAR && m.Msg != WM_IME_CHAR)
            {
                // For key messages the WParam is the virtual-key code; the current modifier state
                // is OR-ed in so handlers see combinations such as Ctrl+A.
                keyArgs = new KeyEventArgs((Keys)(int)m.WParam.ToInt64() | ModifierKeys);

                // Dispatch key event.
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                {
                    // Global handlers go first; the control's own KeyDown is raised only when none
                    // of them marked the event handled.
                    KeyPreviewForm.OnGlobalKeyDown(this, keyArgs);
                    if (!keyArgs.Handled) OnKeyDown(keyArgs);
                }
                else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                {
                    KeyPreviewForm.OnGlobalKeyUp(this, keyArgs);
                    if (!keyArgs.Handled) OnKeyUp(keyArgs);
                }

                // Remove the undesirable messages after processing.
                if (keyArgs.SuppressKeyPress)
                {
                    // A suppressed key press would otherwise still produce its queued character
                    // message. Each range here covers a single message type.
                    RemovePendingMessages(WM_CHAR, WM_CHAR);
                    RemovePendingMessages(WM_SYSCHAR, WM_SYSCHAR);
                    RemovePendingMessages(WM_IME_CHAR, WM_IME_CHAR);
                }

                // Returning true stops further processing of a handled key; unhandled keys
                // continue to the base implementation.
                if (keyArgs.Handled) return true;
            }

            return base.ProcessKeyPreview(ref m);
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool PeekMessage(ref MSG msg, HandleRef hwnd, int msgMin, int msgMax, int remove);

        /// <summary>
        /// Calls PeekMessage with remove flag 1 (PM_REMOVE) until no matching message is left for
        /// this window's handle, which discards them all. It is skipped once the control has been
        /// disposed.
        /// </summary>
        private void RemovePendingMessages(int msgMin, int msgMax)
        {
            if (!IsDisposed)
            {
                MSG msg = new MSG();
                IntPtr hwnd = Handle;
                while (PeekMessage(ref msg, new HandleRef(this, hwnd), msgMin, msgMax, 1))
                { }
            }
        }

        /// <summary>
        /// Field layout mirrors the Win32 MSG structure, with the point split into two ints, so
        /// PeekMessage can fill it.
        /// </summary>
        private struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public int pt_x;
            public int pt_y;
        }
        #endregion

        /// <summary>
        /// Gets the user control where the terminal is hosted.
        /// </summary>
        public Control TerminalControlHost
        {
            get { return this.terminalControlHost; }
        }

        /// <summary>
        /// Fixes SendKeys to raise events.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        private void aButton_Click(object sender, EventArgs e)
        {
            PressKey("a");
        }

        private void bButton_Click(object sender, EventArgs e)
        {
            PressKey("b");
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            PressKey("{ESC}");
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            PressKey("{F3}");
        }

        /// <summary>
        /// The centre of the wheel is a 70-pixel square that sends Enter; the rest splits into
        /// upper and lower halves. With the 189×178 wheel, Enter needs 59 &lt; X &lt; 129 and 54
        /// &lt; Y &lt; 124, Y below 89 sends Up and anything else sends Down.
        /// </summary>
        private void wheel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X > wheel.Width / 2 - 35 && e.X < wheel.Width / 2 + 35 &&
                e.Y > wheel.Height / 2 - 35 && e.Y < wheel.Height / 2 + 35)
            {
                PressKey("{ENTER}");
            }
            else if (e.Y < wheel.Height / 2)
            {
                PressKey("{UP}");
            }
            else
            {
                PressKey("{DOWN}");
            }
        }

        /// <summary>
        /// Nothing is sent when no form is active or this control has no active control. Keys other
        /// than Escape and F3, or any key when another form is active, go through SendKeys after
        /// that form is brought to the foreground.
        /// </summary>
        private void PressKey(string key)
        {
            Form activeForm = Form.ActiveForm;
            if (activeForm != null && ActiveControl != null)
            {
                logger.Debug("Pressing key {0} on control {1}.", key, ActiveControl);
                // Back and Stop act on the screen, not on a focused control: on this form they go
                // the way ProcessKeyPreview passes keys, since SendKeys cannot send Escape and F3
                // everywhere (under Mono on X11 they arrive as other keys).
                Keys screenKey = key == "{ESC}" ? Keys.Escape : key == "{F3}" ? Keys.F3 : Keys.None;
                if (screenKey != Keys.None && activeForm == FindForm())
                {
                    KeyEventArgs keyArgs = new KeyEventArgs(screenKey);
                    // An open menu page keeps the keyboard focus (Mono does not make it the active form).
                    KeyPreviewForm menuForm = System.Windows.Forms.Application.OpenForms.OfType<KeyPreviewForm>().FirstOrDefault(form => form != activeForm && form.ContainsFocus);
                    // A focused menu page receives the key directly and the global handlers are
                    // skipped; otherwise the key follows the same order as ProcessKeyPreview.
                    if (menuForm != null) menuForm.RaiseKeyDown(keyArgs);
                    else
                    {
                        KeyPreviewForm.OnGlobalKeyDown(this, keyArgs);
                        if (!keyArgs.Handled) OnKeyDown(keyArgs);
                    }
                }
                else if (SetForegroundWindow(activeForm.Handle))
                    SendKeys.Send(key);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteTerminalControl));
            this.stopButton = new Telbezo.Palplus.LocalTerminal.TerminalButton();
            this.backButton = new Telbezo.Palplus.LocalTerminal.TerminalButton();
            this.bButton = new Telbezo.Palplus.LocalTerminal.TerminalButton();
            this.aButton = new Telbezo.Palplus.LocalTerminal.TerminalButton();
            this.terminalControlHost = new Telbezo.Palplus.LocalTerminal.UIFramework.TerminalHostPanel();
            this.wheel = new System.Windows.Forms.PictureBox();
            this.splashScreen = new Telbezo.Palplus.LocalTerminal.ConnectControl();
            ((System.ComponentModel.ISupportInitialize)(this.wheel)).BeginInit();
            this.SuspendLayout();
            //
            // stopButton
            //
            this.stopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(99)))), ((int)(((byte)(101)))));
            this.stopButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stopButton.ForeColor = System.Drawing.Color.White;
            this.stopButton.Location = new System.Drawing.Point(192, 448);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(91, 42);
            this.stopButton.TabIndex = 8;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = false;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            //
            // backButton
            //
            this.backButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(99)))), ((int)(((byte)(101)))));
            this.backButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.backButton.ForeColor = System.Drawing.Color.White;
            this.backButton.Location = new System.Drawing.Point(43, 448);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(91, 42);
            this.backButton.TabIndex = 7;
            this.backButton.Text = "Back";
            this.backButton.UseVisualStyleBackColor = false;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            //
            // bButton
            //
            this.bButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(99)))), ((int)(((byte)(101)))));
            this.bButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bButton.ForeColor = System.Drawing.Color.White;
            this.bButton.Location = new System.Drawing.Point(192, 397);
            this.bButton.Name = "bButton";
            this.bButton.Size = new System.Drawing.Size(91, 42);
            this.bButton.TabIndex = 6;
            this.bButton.Text = "B";
            this.bButton.UseVisualStyleBackColor = false;
            this.bButton.Click += new System.EventHandler(this.bButton_Click);
            //
            // aButton
            //
            this.aButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(99)))), ((int)(((byte)(101)))));
            this.aButton.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aButton.ForeColor = System.Drawing.Color.White;
            this.aButton.Location = new System.Drawing.Point(43, 397);
            this.aButton.Name = "aButton";
            this.aButton.Size = new System.Drawing.Size(91, 42);
            this.aButton.TabIndex = 5;
            this.aButton.Text = "A";
            this.aButton.UseVisualStyleBackColor = false;
            this.aButton.Click += new System.EventHandler(this.aButton_Click);
            //
            // terminalControlHost
            //
            this.terminalControlHost.BackColor = System.Drawing.SystemColors.Window;
            this.terminalControlHost.Location = new System.Drawing.Point(43, 59);
            this.terminalControlHost.Name = "terminalControlHost";
            this.terminalControlHost.Size = new System.Drawing.Size(240, 320);
            this.terminalControlHost.TabIndex = 9;
            //
            // wheel
            //
            this.wheel.BackColor = System.Drawing.Color.Transparent;
            this.wheel.Image = ((System.Drawing.Image)(resources.GetObject("wheel.Image")));
            this.wheel.Location = new System.Drawing.Point(75, 496);
            this.wheel.Name = "wheel";
            this.wheel.Size = new System.Drawing.Size(189, 178);
            this.wheel.TabIndex = 10;
            this.wheel.TabStop = false;
            this.wheel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wheel_MouseDown);
            //
            // splashScreen
            //
            this.splashScreen.BackColor = System.Drawing.SystemColors.Window;
            this.splashScreen.Location = new System.Drawing.Point(43, 59);
            this.splashScreen.Name = "splashScreen";
            this.splashScreen.ProgressPercent = 0;
            this.splashScreen.Prompt = "";
            this.splashScreen.Size = new System.Drawing.Size(240, 320);
            this.splashScreen.StatusMessage = "";
            this.splashScreen.TabIndex = 10;
            //
            // RemoteTerminalControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::Telbezo.Palplus.Resources.TerminalImages.palTerminal;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.splashScreen);
            this.Controls.Add(this.wheel);
            this.Controls.Add(this.terminalControlHost);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.bButton);
            this.Controls.Add(this.aButton);
            this.Name = "RemoteTerminalControl";
            this.Size = new System.Drawing.Size(326, 700);
            ((System.ComponentModel.ISupportInitialize)(this.wheel)).EndInit();
            this.ResumeLayout(false);
        }

    }

    // Fix tab controls in a button.
    public class TerminalButton : Button
    {
        public TerminalButton()
            : base()
        {
            // Clearing Selectable stops the button taking focus when it is clicked, so the
            // terminal's active control keeps the focus before PressKey sends its key.
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
