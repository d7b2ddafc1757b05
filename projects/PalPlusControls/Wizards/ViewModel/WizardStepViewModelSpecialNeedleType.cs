namespace Telbezo.Palplus.Integration.Controls.Wizards.ViewModel
{
    /// <summary>
    /// The view model for the special type needle step step view dialog.
    /// </summary>
    public abstract class WizardStepViewModelSpecialNeedleType : WizardStepViewModelBase
    {
    }
}
