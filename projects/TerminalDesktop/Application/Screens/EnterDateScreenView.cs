/*
 * Edits a date with three value controls for year, month and day. Their order in NumberControls
 * and their Tag values (0, 1, 2) match the indices of the model's Number array. Whenever the
 * number changes, or the year or month control changes edit mode, SetMaxDays caps the day control
 * at the length of the selected month. It also clamps a stored day that no longer fits. The
 * designer limits year to 1970–2099, month to 1–12 and day to 1–31 before that cap applies.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using NLog;

    using Telbezo.Palplus.Resources;
    using LocalTerminal.CustomControls;

    /// <summary>
    /// Screen to edit a date as year, month and day of month.
    /// </summary>
    public class EnterDateScreenView : AbstractStructuredNumberScreenView
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.EnterDateScreenView");

        /// <summary>
        /// The control for the year.
        /// </summary>
        public SelectableValueControl yearControl;

        private IContainer components;
        private SelectableValueControl dayControl;
        private SelectableValueControl monthControl;
        private Label dayLabel;
        private Label monthLabel;
        private Label yearLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterDateScreenView"/> class.
        /// </summary>
        public EnterDateScreenView()
            : base()
        {
            InitializeComponent();
            // Tag stores the control's index into Number, which DoEditStateChanged converts back
            // to an int.
            this.yearControl.EditModeChanged += HandleEditStateChanged;
            this.yearControl.Tag = 0;

            this.monthControl.EditModeChanged += HandleEditStateChanged;
            this.monthControl.Tag = 1;

            this.dayControl.EditModeChanged += HandleEditStateChanged;
            this.dayControl.Tag = 2;

            // This order must match Number's index order: SetMaxDays writes the clamped day
            // through NumberControls[2].
            NumberControls = new[] { this.yearControl, this.monthControl, this.dayControl };

            //Assign fonts to controls
            this.dayLabel.Font = this.DefaultFontRegular;
            this.dayControl.Font = this.DefaultFontRegular;
            this.monthLabel.Font = this.DefaultFontRegular;
            this.monthControl.Font = this.DefaultFontRegular;
            this.yearLabel.Font = this.DefaultFontRegular;
            this.yearControl.Font = this.DefaultFontRegular;

            this.dayLabel.UseCompatibleTextRendering = true;
            this.monthLabel.UseCompatibleTextRendering = true;
            this.yearLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Invokes the number changed.
        /// </summary>
        protected override void DoNumberChanged()
        {
            // Every number change recomputes the day limit, because a new year or month can
            // shorten the month.
            this.SetMaxDays();
        }

        /// <summary>
        /// Invokes the edit state changed.
        /// </summary>
        /// <param name="control">The control.</param>
        protected override void DoEditStateChanged(SelectableValueControl control)
        {
            // Tag holds the boxed int assigned in the constructor.
            var part = System.Convert.ToInt32(control.Tag, System.Globalization.CultureInfo.InvariantCulture);

            // Only year (0) and month (1) change how many days a month has. A day control change
            // (2) needs no recalculation.
            if (part == 0 || part == 1)
            {
                this.SetMaxDays();
            }
        }

        /// <summary>
        /// Sets the max day number based on current year and month.
        /// </summary>
        private void SetMaxDays()
        {
            // Takes year from Number[0] and month from Number[1]. Example: February in a leap year
            // gives 29, and April gives 30.
            this.dayControl.MaxValue =
                System.DateTime.DaysInMonth(
                    this.EnterStructuredNumberScreenModel.Number[0],
                    this.EnterStructuredNumberScreenModel.Number[1]);

            // Example: day 31 is stored and the month becomes April, so MaxValue is 30. The
            // model's day and the day control are both set to 30.
            if (this.EnterStructuredNumberScreenModel.Number[2] > this.dayControl.MaxValue)
            {
                // MaxValue is a double, so it is cast back to int for the model array.
                this.EnterStructuredNumberScreenModel.Number[2] = (int)this.dayControl.MaxValue;
                NumberControls[2].Value = this.dayControl.MaxValue;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dayLabel = new System.Windows.Forms.Label();
            this.monthLabel = new System.Windows.Forms.Label();
            this.yearLabel = new System.Windows.Forms.Label();
            this.dayControl = new Telbezo.Palplus.LocalTerminal.CustomControls.SelectableValueControl();
            this.monthControl = new Telbezo.Palplus.LocalTerminal.CustomControls.SelectableValueControl();
            this.yearControl = new Telbezo.Palplus.LocalTerminal.CustomControls.SelectableValueControl();
            this.SuspendLayout();
            //
            // dayLabel
            //
            this.dayLabel.Location = new System.Drawing.Point(90, 75);
            this.dayLabel.Name = "dayLabel";
            this.dayLabel.Size = new System.Drawing.Size(50, 20);
            this.dayLabel.Text = "DD";
            //
            // monthLabel
            //
            this.monthLabel.Location = new System.Drawing.Point(55, 75);
            this.monthLabel.Name = "monthLabel";
            this.monthLabel.Size = new System.Drawing.Size(64, 20);
            this.monthLabel.Text = "MM";
            //
            // yearLabel
            //
            this.yearLabel.Location = new System.Drawing.Point(3, 75);
            this.yearLabel.Name = "yearLabel";
            this.yearLabel.Size = new System.Drawing.Size(37, 20);
            this.yearLabel.Text = "YYYY";
            //
            // dayControl
            //
            this.dayControl.BackColor = System.Drawing.SystemColors.Window;
            this.dayControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.dayControl.Increment = 1D;
            this.dayControl.Location = new System.Drawing.Point(86, 48);
            this.dayControl.MaxValue = 31D;
            this.dayControl.MinValue = 1D;
            this.dayControl.Name = "dayControl";
            this.dayControl.SelectedColor = System.Drawing.Color.LightBlue;
            this.dayControl.Size = new System.Drawing.Size(33, 24);
            this.dayControl.TabIndex = 2;
            this.dayControl.Value = 1D;
            //
            // monthControl
            //
            this.monthControl.BackColor = System.Drawing.SystemColors.Window;
            this.monthControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.monthControl.Increment = 1D;
            this.monthControl.Location = new System.Drawing.Point(54, 48);
            this.monthControl.MaxValue = 12D;
            this.monthControl.MinValue = 1D;
            this.monthControl.Name = "monthControl";
            this.monthControl.SelectedColor = System.Drawing.Color.LightBlue;
            this.monthControl.Size = new System.Drawing.Size(28, 24);
            this.monthControl.TabIndex = 1;
            this.monthControl.Value = 1D;
            //
            // yearControl
            //
            this.yearControl.BackColor = System.Drawing.SystemColors.Window;
            this.yearControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.yearControl.Increment = 1D;
            this.yearControl.Location = new System.Drawing.Point(3, 48);
            this.yearControl.MaxValue = 2099D;
            this.yearControl.MinValue = 1970D;
            this.yearControl.Name = "yearControl";
            this.yearControl.SelectedColor = System.Drawing.Color.LightBlue;
            this.yearControl.Size = new System.Drawing.Size(47, 24);
            this.yearControl.TabIndex = 0;
            this.yearControl.Value = 2000D;
            //
            // $this
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.dayLabel);
            this.Controls.Add(this.monthLabel);
            this.Controls.Add(this.yearLabel);
            this.Controls.Add(this.yearControl);
            this.Controls.Add(this.dayControl);
            this.Controls.Add(this.monthControl);
            this.Name = "EnterDateScreenView";
            this.Controls.SetChildIndex(this.monthControl, 0);
            this.Controls.SetChildIndex(this.dayControl, 0);
            this.Controls.SetChildIndex(this.yearControl, 0);
            this.Controls.SetChildIndex(this.yearLabel, 0);
            this.Controls.SetChildIndex(this.monthLabel, 0);
            this.Controls.SetChildIndex(this.dayLabel, 0);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
