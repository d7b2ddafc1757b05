using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// The UI of the terminal
    /// </summary>
    public class TerminalControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Design-time DPI. It is also used as AutoScaleDimensions and as the divisor for the font
        /// scaling factor.
        /// </summary>
        const float DesignDpi = 96;              // designtime dpi

        #region control initialization

        private System.ComponentModel.IContainer components;
        private StatusBarControl statusBarControl;
        private System.Windows.Forms.Panel contentPanel;
        private MenuBarControl menuBarControl;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public TerminalControl()
        {
            // This call is needed for the Designer.
            InitializeComponent();
            SetFont();
        }

        /// <summary>
        /// It checks the dpi on which to calculate a scaling factor for the font size.
        /// </summary>
        private void SetFont()
        {
            using (Graphics gr = CreateGraphics())
            {
                if (gr.DpiX >= 0)
                {
                    // At 120 dpi the factor is 1.25 and the font becomes 10 / 1.25 = 8 pt, so text
                    // keeps about its designed pixel size. Unlike StatusBarControl, factors below
                    // 1 are applied here and enlarge the font, e.g. 10 / 0.75 = 13.3 pt at 72 dpi.
                    float scalingFactor = gr.DpiX/DesignDpi;
                    this.Font = new System.Drawing.Font("Tahoma", 10/scalingFactor, (System.Drawing.FontStyle.Regular));
                    return;
                }
            }

            // Reached only when DpiX is negative; keeps the designed 10 pt.
            this.Font = new System.Drawing.Font("Tahoma", 10, (System.Drawing.FontStyle.Regular));
        }

        /// <summary>
        /// Status bar.
        /// </summary>
        public StatusBarControl StatusBar
        {
            get
            {
                return statusBarControl;
            }
        }

        /// <summary>
        /// The menubar component.
        /// </summary>
        public MenuBarControl MenuBar
        {
            get
            {
                return menuBarControl;
            }
        }

        /// <summary>
        /// Displays a form.
        /// </summary>
        public IScreenView ContentControl
        {
            get
            {
                // The setter clears the panel before adding, so index 0 is the only content
                // control. A control that is not an IScreenView yields null.
                if (contentPanel.Controls.Count > 0)
                {
                    return contentPanel.Controls[0] as IScreenView;
                }
                else
                {
                    return null;
                }
            }
            // The value must be a Control or null; any other IScreenView throws
            // InvalidCastException. Removed controls are not disposed here, so whoever created
            // them must dispose them.
            set
            {
                // we only need to check this as a control later on
                Control ctrl = (Control)value;

                // Remove the old content control
                contentPanel.Controls.Clear();

                // Add a new content control, if a new value is set.
                if (ctrl != null)
                {
                    contentPanel.Controls.Add(ctrl);
                    ctrl.Dock = DockStyle.Fill;
                }
                contentPanel.Focus();
            }
        }
        #endregion

        #region methods

        #region component designer generated code

        /// <summary>
        /// Clean up any Resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.contentPanel = new System.Windows.Forms.Panel();
            this.menuBarControl = new MenuBarControl();
            this.statusBarControl = new StatusBarControl();
            this.SuspendLayout();
            //
            // contentPanel
            //
            this.contentPanel.BackColor = System.Drawing.SystemColors.Window;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 25);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(240, 270);
            //
            // menuBarControl
            //
            this.menuBarControl.BackColor = System.Drawing.SystemColors.Window;
            this.menuBarControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.menuBarControl.Location = new System.Drawing.Point(0, 295);
            this.menuBarControl.Name = "menuBarControl";
            this.menuBarControl.Size = new System.Drawing.Size(240, 25);
            this.menuBarControl.TabStop = false;
            this.menuBarControl.TabIndex = 2;
            //
            // statusBarControl
            //
            this.statusBarControl.BackColor = System.Drawing.SystemColors.Window;
            this.statusBarControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusBarControl.Location = new System.Drawing.Point(0, 0);
            this.statusBarControl.Name = "statusBarControl";
            this.statusBarControl.Size = new System.Drawing.Size(240, 25);
            this.statusBarControl.StatusText = "PALplus";
            this.statusBarControl.TabStop = false;
            this.statusBarControl.TabIndex = 0;
            //
            // TerminalControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(DesignDpi, DesignDpi);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.menuBarControl);
            this.Controls.Add(this.statusBarControl);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "TerminalControl";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
