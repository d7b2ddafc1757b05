using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Ordered screens that are stepped through with next and previous.
    /// </summary>
    public interface IScreenWorkflow
    {
        /// <summary>
        /// The returned action tells the caller where to navigate.
        /// </summary>
        NavigateAction NavigateNext();
        NavigateAction NavigatePrevious();

        /// <summary>
        /// Starts this instance.
        /// </summary>
        /// <returns>True if workflow is successfully started False otherwise.</returns>
        bool StartWorkflow();
        
        /// <summary>
        /// Closes this instance.
        /// </summary>
        void CloseWorkflow();

        string Name { get; }
        /// <summary>
        /// Screen model shown at the current step.
        /// </summary>
        IScreenModel ActivePage { get; }

        /// <summary>
        /// The teach point below goes with this object and is kept together with it.
        /// </summary>
        IMachineObjectData LastSavedOrCheckedMachineObject { get; set; }
        int LastSavedOrCheckedTeachPoint { get; set; }
        /// <summary>
        /// Object for the following or previous workflow step.
        /// </summary>
        IMachineObjectData GetNextWorkflowMachineObject();
        IMachineObjectData GetPreviousWorkflowMachineObject();
    }
}
