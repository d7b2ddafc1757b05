namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    using System.Windows.Forms;

    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Resources = Telbezo.Palplus.Resources;

    /// <summary>
    /// JobListExecutionScreenView.
    /// </summary>
    public partial class JobListExecutionScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobListExecutionScreenView"/> class.
        /// </summary>
        public JobListExecutionScreenView()
        {
            // Fonts are set after InitializeComponent, which creates the list control.
            this.InitializeComponent();
            // setup the fonts for the controls.
            this.SampleCarriersList.CaptionFont = this.DefaultFont;
        }
    }
}
