/*
 * Base user control for screen views that binds to a screen model's lifecycle and key events. When
 * a model is assigned, the view subscribes to its activation, deactivation and global key events.
 * Activation hooks the edit-mode events of nested editable controls, gives focus to the view and
 * installs it as the shell's content control, and deactivation unhooks those events. Key presses
 * forwarded by the model map Escape, Home, F3 and F5 to the model's back, home, stop and
 * both-buttons handling. The wheel keys move focus between controls unless a control is being
 * edited, and fonts are scaled against the 96 dpi design resolution.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Basic implementation of the <see cref="IScreenView" /> interface.
    /// </summary>
    public class AbstractScreenView : UserControl, IScreenView
    {
        /// <summary>
        /// The design dpi the ui gets designed with.
        /// </summary>
        protected const float DesignDpi = 96;
        /// <summary>
        /// True while the editable control that last raised EditModeChanged reports that it is
        /// editing. While true, the wheel keys are left to that control instead of moving focus.
        /// </summary>
        private bool screenControlNavigation;
        /// <summary>
        /// Exposed as UseScreenControlNavigation. It defaults to true, which enables wheel focus
        /// movement.
        /// </summary>
        private bool useEditMode = true;
        private IScreenModel screenModel;
        private IContainer components;

        public AbstractScreenView()
        {
            InitializeComponent();
            SetFontScalingFactor();
        }

        /// <summary>
        /// Divides the horizontal DPI by 96, so 120 dpi gives 1.25. A zero or negative reading
        /// falls back to 1, so the font sizes never divide by zero.
        /// </summary>
        private void SetFontScalingFactor()
        {
            using (Graphics graphics = CreateGraphics())
            {
                if (graphics.DpiX > 0)
                {
                    FontScalingFactor = graphics.DpiX / DesignDpi;
                }
                else
                {
                    FontScalingFactor = 1;
                }
            }
        }

        public IScreenModel ScreenModel
        {
            get { return screenModel; }
            set
            {
                if (screenModel != value)
                {
                    IScreenModel oldScreen = screenModel;
                    screenModel = value;
                    BindScreenModel(oldScreen, value);
                }
            }
        }

        /// <summary>
        /// Subscribes the new model before unsubscribing the old one. Both ScreenActivated and
        /// ScreenShown are attached to the model's ScreenActivated event, so activation also
        /// focuses the view.
        /// </summary>
        protected virtual void BindScreenModel(IScreenModel oldScreen, IScreenModel newScreen)
        {
            if (oldScreen == newScreen)
            {
                return;
            }

            if (newScreen != null)
            {
                newScreen.ScreenActivated += ScreenActivated;
                newScreen.ScreenActivated += ScreenShown;
                newScreen.ScreenDeactivated += ScreenDeactivated;
                newScreen.GlobalKeyPressed += HandleScreenKeyPressed;
            }

            if (oldScreen != null)
            {
                oldScreen.ScreenActivated -= ScreenActivated;
                oldScreen.ScreenActivated -= ScreenShown;
                oldScreen.ScreenDeactivated -= ScreenDeactivated;
                oldScreen.GlobalKeyPressed -= HandleScreenKeyPressed;
            }
        }

        protected virtual void ScreenDeactivated(object sender, EventArgs e)
        {
            UnregisterControlEvents(this);
        }

        protected virtual void ScreenActivated(object sender, EventArgs e)
        {
            // Every activation adds the handler once per editable descendant, so activations need
            // to alternate with deactivations to keep a single subscription each.
            RegisterControlEvents(this);

            if (ScreenModel != null)
            {
                // Requires the model to have a controller at this point. The view becomes the
                // terminal shell's content on every activation.
                ScreenModel.Controller.TerminalShell.ContentControl = this;
            }
        }

        protected virtual void ScreenShown(object sender, EventArgs args)
        {
            Focus();
        }

        /// <summary>
        /// <see cref="IScreenView.UseScreenControlNavigation"/>
        /// </summary>
        public bool UseScreenControlNavigation
        {
            get { return useEditMode; }
            set { useEditMode = value; }
        }

        private void HandleScreenKeyPressed(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;

            // Navigation mode: the wheel keys move focus only when no control is editing. Keys
            // that match nothing, including the wheel keys while editing, are marked unhandled so
            // they reach the focused control.
            if (useEditMode)
            {
                // Clockwise (Up) moves focus backwards and counter-clockwise (Down) forwards,
                // through tab stops only, into nested containers, wrapping at the ends.
                if (!screenControlNavigation && key == UIConfiguration.WheelClockwise)
                {
                    Control currentFocus = GetFocusedControl(this);
                    if (currentFocus != null)
                    {
                        SelectNextControl(currentFocus, false, true, true, true);
                    }
                }
                else if (!screenControlNavigation && key == UIConfiguration.WheelCounterClockwise)
                {
                    Control currentFocus = GetFocusedControl(this);
                    if (currentFocus != null)
                    {
                        SelectNextControl(currentFocus, true, true, true, true);
                    }
                }
                else if (key == Keys.Escape)
                {
                    screenModel.ExecuteUserAction(screenModel.BackUserAction);
                }
                else if (key == Keys.Home)
                {
                    screenModel.ExecuteUserAction(screenModel.HomeUserAction);
                }
                else if (key == Keys.F3)
                {
                    screenModel.ExecuteUserAction(screenModel.StopUserAction);
                }
                else if (key == Keys.F5)
                {
                    screenModel.HandleBothFunctionButtonsPressed();
                }
                else
                {
                    e.Handled = false;
                    return;
                }

                e.Handled = true;
                return;
            }

            // Without navigation mode only the four function keys are mapped, and the wheel keys
            // are always left unhandled.
            if (key == Keys.Escape)
            {
                screenModel.ExecuteUserAction(screenModel.BackUserAction);
                e.Handled = true;
                return;
            }

            if (key == Keys.Home)
            {
                screenModel.ExecuteUserAction(screenModel.HomeUserAction);
                e.Handled = true;
                return;
            }

            if (key == Keys.F3)
            {
                screenModel.ExecuteUserAction(screenModel.StopUserAction);
                e.Handled = true;
                return;
            }

            if (key == Keys.F5)
            {
                screenModel.HandleBothFunctionButtonsPressed();
                return;
            }

            e.Handled = false;
        }

        /// <summary>
        /// Depth-first search that returns the first focused control in the tree, or null when
        /// nothing is focused, in which case the wheel keys move nothing.
        /// </summary>
        private static Control GetFocusedControl(Control control)
        {
            if (control.Focused)
            {
                return control;
            }

            foreach (Control child in control.Controls)
            {
                Control localControl = GetFocusedControl(child);
                if (localControl != null)
                {
                    return localControl;
                }
            }

            return null;
        }

        /// <summary>
        /// Reports the editing state taken from the last EditModeChanged event, not the navigation
        /// setting.
        /// </summary>
        public bool EditMode
        {
            get { return screenControlNavigation; }
        }

        /// <summary>
        /// Recurses through the whole control tree below control, not just its direct children,
        /// hooking every ISelectableEditControl.
        /// </summary>
        private void RegisterControlEvents(Control control)
        {
            if (control != null)
            {
                foreach (Control child in control.Controls)
                {
                    ISelectableEditControl sbc = child as ISelectableEditControl;
                    if (sbc != null)
                    {
                        sbc.EditModeChanged += OnEditModeChanged;
                    }

                    // Recurse to child controls.
                    RegisterControlEvents(child);
                }
            }
        }

        private void UnregisterControlEvents(Control control)
        {
            if (control != null)
            {
                foreach (Control child in control.Controls)
                {
                    ISelectableEditControl sbc = child as ISelectableEditControl;
                    if (sbc != null)
                    {
                        sbc.EditModeChanged -= OnEditModeChanged;
                    }

                    // Recurse to child controls.
                    UnregisterControlEvents(child);
                }
            }
        }

        /// <summary>
        /// Only the sender's current IsEditing is taken, so with several editable controls the most
        /// recent event decides.
        /// </summary>
        private void OnEditModeChanged(object sender, EditModeEventArgs e)
        {
            var control = sender as ISelectableEditControl;
            if (control != null)
            {
                screenControlNavigation = control.IsEditing;
            }
        }

        protected float FontScalingFactor { get; private set; }

        protected Font DefaultFontRegular
        {
            // Each read creates a new Font that the caller owns. The size is divided by the
            // scaling factor, so 10 pt at a factor of 1.25 gives 8 pt.
            get { return new Font("Tahoma", 10.0f / FontScalingFactor, FontStyle.Regular); }
        }

        protected Font DefaultFontBold
        {
            get { return new Font("Tahoma", 10.0f / FontScalingFactor, FontStyle.Bold); }
        }

        protected Font DefaultFontItalic
        {
            get { return new Font("Tahoma", 10.0f / FontScalingFactor, FontStyle.Italic); }
        }

        protected Font SmallDefaultFontRegular
        {
            get { return new Font("Tahoma", 8.0f / FontScalingFactor, FontStyle.Regular); }
        }

        protected Font SmallDefaultFontBold
        {
            get { return new Font("Tahoma", 8.0f / FontScalingFactor, FontStyle.Bold); }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, before the base
            // control releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // ----------
            this.AutoScaleDimensions = new System.Drawing.SizeF(DesignDpi, DesignDpi);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "AbstractScreenControl";
            this.Size = new System.Drawing.Size(238, 267);

            this.ResumeLayout(false);
        }

        #endregion
    }
}
