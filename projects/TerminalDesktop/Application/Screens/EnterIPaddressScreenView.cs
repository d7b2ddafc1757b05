/*
 * Edits an IP address as four value controls, each limited by the designer to 0–255. Each control
 * is bound by index, through its Tag and its position in NumberControls, to the model's
 * four-element Number array. Unlike the date view it overrides no hooks, so all editing behavior
 * comes from the base view.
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
    /// Screen to edit an IP address as four numbers.
    /// </summary>
    public class EnterIPaddressScreenView : AbstractStructuredNumberScreenView
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.EnterIPaddressScreenView");

        private IContainer components;

        private SelectableValueControl part1Control;
        private SelectableValueControl part2Control;
        private SelectableValueControl part3Control;
        private SelectableValueControl part4Control;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterIPaddressScreenView"/> class.
        /// </summary>
        public EnterIPaddressScreenView()
            : base()
        {
            InitializeComponent();
            // Tags 0 to 3 give each control's index into the model's Number array, in address
            // order.
            part1Control.EditModeChanged += HandleEditStateChanged;
            part1Control.Tag = 0;
            part2Control.EditModeChanged += HandleEditStateChanged;
            part2Control.Tag = 1;
            part3Control.EditModeChanged += HandleEditStateChanged;
            part3Control.Tag = 2;
            part4Control.EditModeChanged += HandleEditStateChanged;
            part4Control.Tag = 3;

            // This array order defines which octet each control edits, so it must stay aligned
            // with the Tag values.
            NumberControls = new[]
                                 {
                                     this.part1Control,
                                     this.part2Control,
                                     this.part3Control,
                                     this.part4Control
                                 };

            //Assign fonts to controls
            this.part1Control.Font = this.DefaultFontRegular;
            // Replace the designer's fixed Tahoma font with the base class's default font.
            this.part2Control.Font = this.DefaultFontRegular;
            this.part3Control.Font = this.DefaultFontRegular;
            this.part4Control.Font = this.DefaultFontRegular;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, then lets the base
            // class release the rest.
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
            this.part1Control = new Telbezo.Palplus.LocalTerminal.CustomControls.SelectableValueControl();
            this.part2Control = new Telbezo.Palplus.LocalTerminal.CustomControls.SelectableValueControl();
            this.part3Control = new Telbezo.Palplus.LocalTerminal.CustomControls.SelectableValueControl();
            this.part4Control = new Telbezo.Palplus.LocalTerminal.CustomControls.SelectableValueControl();
            this.SuspendLayout();

            this.part1Control.BackColor = System.Drawing.SystemColors.Window;
            this.part1Control.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.part1Control.Increment = 1D;
            this.part1Control.Location = new System.Drawing.Point(3, 48);
            this.part1Control.MaxValue = 255D;
            this.part1Control.MinValue = 0D;
            this.part1Control.Name = "part1Control";
            this.part1Control.SelectedColor = System.Drawing.Color.LightBlue;
            this.part1Control.Size = new System.Drawing.Size(36, 24);
            this.part1Control.TabIndex = 0;
            this.part1Control.Value = 1D;
            //
            // part2Control
            //
            this.part2Control.BackColor = System.Drawing.SystemColors.Window;
            this.part2Control.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.part2Control.Increment = 1D;
            this.part2Control.Location = new System.Drawing.Point(44, 48);
            this.part2Control.MaxValue = 255D;
            this.part2Control.MinValue = 0D;
            this.part2Control.Name = "part2Control";
            this.part2Control.SelectedColor = System.Drawing.Color.LightBlue;
            this.part2Control.Size = new System.Drawing.Size(36, 24);
            this.part2Control.TabIndex = 1;
            this.part2Control.Value = 1D;
            //
            // part3Control
            //
            this.part3Control.BackColor = System.Drawing.SystemColors.Window;
            this.part3Control.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.part3Control.Increment = 1D;
            this.part3Control.Location = new System.Drawing.Point(85, 48);
            this.part3Control.MaxValue = 255D;
            this.part3Control.MinValue = 0D;
            this.part3Control.Name = "part3Control";
            this.part3Control.SelectedColor = System.Drawing.Color.LightBlue;
            this.part3Control.Size = new System.Drawing.Size(36, 24);
            this.part3Control.TabIndex = 2;
            this.part3Control.Value = 2000D;
            //
            // part4Control
            //
            this.part4Control.BackColor = System.Drawing.SystemColors.Window;
            this.part4Control.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.part4Control.Increment = 1D;
            this.part4Control.Location = new System.Drawing.Point(126, 48);
            this.part4Control.MaxValue = 255D;
            this.part4Control.MinValue = 0D;
            this.part4Control.Name = "part4Control";
            this.part4Control.SelectedColor = System.Drawing.Color.LightBlue;
            this.part4Control.Size = new System.Drawing.Size(36, 24);
            this.part4Control.TabIndex = 6;
            this.part4Control.Value = 2000D;
            //
            // EnterIPaddressScreenView
            //
            this.Controls.Add(this.part4Control);
            this.Controls.Add(this.part3Control);
            this.Controls.Add(this.part2Control);
            this.Controls.Add(this.part1Control);
            this.Name = "EnterIPaddressScreenView";
            this.Controls.SetChildIndex(this.part1Control, 0);
            this.Controls.SetChildIndex(this.part2Control, 0);
            this.Controls.SetChildIndex(this.part3Control, 0);
            this.Controls.SetChildIndex(this.part4Control, 0);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
