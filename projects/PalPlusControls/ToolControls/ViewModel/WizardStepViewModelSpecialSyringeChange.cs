/*
 * Abstract base for syringe change wizard steps; it adds nothing to WizardStepViewModelBase and
 * only calls its parameterless constructor.
 */
namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    using Telbezo.Palplus.Integration.Controls.Wizards.ViewModel;

    public abstract class WizardStepViewModelSpecialSyringeChange : WizardStepViewModelBase
    {
        protected WizardStepViewModelSpecialSyringeChange()
            : base()
        {
        }
    }
}
