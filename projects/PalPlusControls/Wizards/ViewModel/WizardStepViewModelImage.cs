namespace Telbezo.Palplus.Integration.Controls.Wizards.ViewModel
{
    /// <summary>
    /// The view model for the image step view dialog.
    /// </summary>
    public abstract class WizardStepViewModelImage : WizardStepViewModelBase
    {
    }
}
