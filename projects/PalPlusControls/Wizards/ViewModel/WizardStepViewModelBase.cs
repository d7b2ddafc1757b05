using Telbezo.Palplus.Integration.Controls.ToolControls;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.Wizards.ViewModel
{
    /// <summary>
    /// The view model for the base step view dialog.
    /// </summary>
    public abstract class WizardStepViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public object Image { get; set; }

        /// <summary>
        /// Gets or sets the next link text.
        /// </summary>
        /// <value>The next link text.</value>
        public string NextLinkText { get; set; }

        /// <summary>
        /// Gets or sets the previous link text.
        /// </summary>
        /// <value>The previous link text.</value>
        public string PreviousLinkText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the step is required.
        /// </summary>
        /// <value><c>true</c> if is required; otherwise, <c>false</c>.</value>
        public bool IsRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the cancel button is visible.
        /// </summary>
        /// <value><c>true</c> if the cancel button is visible; otherwise, <c>false</c>.</value>
        public bool IsCancelVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the previous button is visible.
        /// </summary>
        /// <value><c>true</c> if the previous button is visible; otherwise, <c>false</c>.</value>
        public bool IsPreviousVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the next button is visible.
        /// </summary>
        /// <value><c>true</c> if the next button is visible; otherwise, <c>false</c>.</value>
        public bool IsNextVisible { get; set; }

        /// <summary>
        /// To be called when the step is activated.
        /// </summary>
        /// <returns>If the activation is successful.</returns>
        public abstract bool Activate();

        /// <summary>
        /// To be called when the step is deactivated.
        /// </summary>
        /// <param name="stepDirection">The step direction.</param>
        /// <returns>If the deactivation is successful.</returns>
        public abstract bool Deactivate(WizardButtonEnum stepDirection);
    }
}
