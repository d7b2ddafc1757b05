/*
 * Shows a job's parameters using the parameter edit view and changes only which floating-point
 * formatter it uses. Relative precision keeps the base formatter. Absolute precision uses one
 * AbsolutePrecisionFixUnitFixPrecisionNumberFormatter, which is the same formatter type that
 * JobParameterScreenModel uses for its absolute-precision help text.
 */
using System.Windows.Forms;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Displays the parameters of a job
    /// </summary>
    public class JobParameterScreenView : ParameterEditScreenView
    {
        /// <summary>
        /// A single instance serves every absolute-precision request of this view.
        /// </summary>
        private readonly AbsolutePrecisionFixUnitFixPrecisionNumberFormatter absoluteNumberFormatter = new AbsolutePrecisionFixUnitFixPrecisionNumberFormatter();


        public JobParameterScreenView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A true argument returns the base formatter, and a false argument returns the shared
        /// field each time.
        /// </summary>
        protected override IValueFormatter GetFloatingPointFormatter(bool relativePrecision)
        {
            return
                relativePrecision
                    ? base.GetFloatingPointFormatter(relativePrecision)
                    : absoluteNumberFormatter;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        }

        #endregion
        private System.ComponentModel.IContainer components;
    }
}
