/*
 * Lets the operator enter hour, minute and second through three value controls, each with a label
 * below it. The constructor builds the controls and routes each control's EditModeChanged to the
 * inherited HandleEditStateChanged. It then tags each control with its position and hands all
 * three to the base view as NumberControls. Last, it swaps in the screen's regular font and
 * switches the labels to compatible rendering.
 */
using System.ComponentModel;
using System.Windows.Forms;

using NLog;

using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// View for entering hour, minute and second through three selectable value controls.
    /// </summary>
    public class EnterTimeScreenView : AbstractStructuredNumberScreenView
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.EnterTimeScreenView");

        public EnterTimeScreenView()
        {
            // This must run first, because the controls that are wired, tagged and restyled below
            // are only created inside it.
            this.InitializeComponent();

            this.hourControl.EditModeChanged += HandleEditStateChanged; 
            // Tags 0, 1 and 2 follow the same order as NumberControls and the model's hour, minute
            // and second values.
            this.hourControl.Tag = 0;
            this.minutesControl.EditModeChanged += HandleEditStateChanged; 
            this.minutesControl.Tag = 1;
            this.secondsControl.EditModeChanged += HandleEditStateChanged; 
            this.secondsControl.Tag = 2;

            this.NumberControls = new SelectableValueControl[] { this.hourControl, this.minutesControl, this.secondsControl };

            // These assignments replace the Tahoma 10 fonts set in InitializeComponent, so they
            // have to come after that call.
            hourLabel.Font = this.DefaultFontRegular;
            hourControl.Font = this.DefaultFontRegular;
            minutesLabel.Font = this.DefaultFontRegular;
            minutesControl.Font = this.DefaultFontRegular;
            secondsLabel.Font = this.DefaultFontRegular;
            secondsControl.Font = this.DefaultFontRegular;

            // Compatible rendering draws the labels with GDI+ rather than GDI.
            hourLabel.UseCompatibleTextRendering = true;
            minutesLabel.UseCompatibleTextRendering = true;
            secondsLabel.UseCompatibleTextRendering = true;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The base class is disposed on every call, whether or not the managed resources above
            // were released.
            base.Dispose(disposing);
        }

        #region Generated code

        /// <summary>
        /// Ranges set here are 0 to 23 for hours and 0 to 59 for minutes and seconds. These match
        /// the hour, minute and second ranges DateTime accepts.
        /// </summary>
        private void InitializeComponent()
        {
            this.hourLabel = new System.Windows.Forms.Label();
            this.secondsLabel = new System.Windows.Forms.Label();
            this.hourControl = new CustomControls.SelectableValueControl();
            this.minutesControl = new CustomControls.SelectableValueControl();
            this.secondsControl = new CustomControls.SelectableValueControl();
            this.minutesLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // hourLabel
            // 
            this.hourLabel.Location = new System.Drawing.Point(3, 74);
            this.hourLabel.Name = "hourLabel";
            this.hourLabel.Size = new System.Drawing.Size(38, 20);
            this.hourLabel.Text = "hh";
            // 
            // secondsLabel
            // 
            this.secondsLabel.Location = new System.Drawing.Point(67, 74);
            this.secondsLabel.Name = "secondsLabel";
            this.secondsLabel.Size = new System.Drawing.Size(25, 20);
            this.secondsLabel.Text = "ss";
            // 
            // hourControl
            // 
            this.hourControl.BackColor = System.Drawing.SystemColors.Window;
            this.hourControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.hourControl.Increment = 1D;
            this.hourControl.Location = new System.Drawing.Point(3, 48);
            this.hourControl.MaxValue = 23D;
            this.hourControl.MinValue = 0D;
            this.hourControl.Name = "hourControl";
            this.hourControl.SelectedColor = System.Drawing.Color.LightBlue;
            this.hourControl.Size = new System.Drawing.Size(28, 24);
            this.hourControl.TabIndex = 0;
            this.hourControl.Value = 1D;
            // 
            // minutesControl
            // 
            this.minutesControl.BackColor = System.Drawing.SystemColors.Window;
            this.minutesControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.minutesControl.Increment = 1D;
            this.minutesControl.Location = new System.Drawing.Point(35, 48);
            this.minutesControl.MaxValue = 59D;
            this.minutesControl.MinValue = 0D;
            this.minutesControl.Name = "minutesControl";
            this.minutesControl.SelectedColor = System.Drawing.Color.LightBlue;
            this.minutesControl.Size = new System.Drawing.Size(28, 24);
            this.minutesControl.TabIndex = 1;
            this.minutesControl.Value = 1D;
            // 
            // secondsControl
            // 
            this.secondsControl.BackColor = System.Drawing.SystemColors.Window;
            this.secondsControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.secondsControl.Increment = 1D;
            this.secondsControl.Location = new System.Drawing.Point(67, 48);
            this.secondsControl.MaxValue = 59D;
            this.secondsControl.MinValue = 0D;
            this.secondsControl.Name = "secondsControl";
            this.secondsControl.SelectedColor = System.Drawing.Color.LightBlue;
            this.secondsControl.Size = new System.Drawing.Size(28, 24);
            this.secondsControl.TabIndex = 2;
            this.secondsControl.Value = 2000D;
            // 
            // minutesLabel
            // 
            this.minutesLabel.Location = new System.Drawing.Point(34, 74);
            this.minutesLabel.Name = "minutesLabel";
            this.minutesLabel.Size = new System.Drawing.Size(28, 20);
            this.minutesLabel.Text = "mm";
            // 
            // EnterTimeScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.minutesLabel);
            this.Controls.Add(this.secondsControl);
            this.Controls.Add(this.minutesControl);
            this.Controls.Add(this.hourControl);
            this.Controls.Add(this.secondsLabel);
            this.Controls.Add(this.hourLabel);
            this.Name = "EnterTimeScreenView";
            this.Controls.SetChildIndex(this.hourLabel, 0);
            this.Controls.SetChildIndex(this.secondsLabel, 0);
            this.Controls.SetChildIndex(this.hourControl, 0);
            this.Controls.SetChildIndex(this.minutesControl, 0);
            this.Controls.SetChildIndex(this.secondsControl, 0);
            this.Controls.SetChildIndex(this.minutesLabel, 0);
            this.ResumeLayout(false);
        }

        #endregion

		private System.ComponentModel.IContainer components = null;
        private Label hourLabel;
        private Label secondsLabel;
        private SelectableValueControl hourControl;
        private SelectableValueControl minutesControl;
        private SelectableValueControl secondsControl;
        private Label minutesLabel;
    }
}
