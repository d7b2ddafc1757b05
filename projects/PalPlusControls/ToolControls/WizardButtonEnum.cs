/*
 * Cancel aliases CancelOrClose, both 0; Next is 1 and Previous is 2.
 */
namespace Telbezo.Palplus.Integration.Controls.ToolControls
{
    public enum WizardButtonEnum
    {
        CancelOrClose,
        Cancel = CancelOrClose,
        Next,
        Previous
    }
}
