using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// Implements the model of the final screen in a change plunger flow, which returns a success value to pop to its parent the pop plunger workflow.
  /// </summary>
  [SuppressMessage("Sonar", "S4136:Method overloads should be grouped together", Justification = "<Ausstehend>")]
  public class FinishChangePlungerScreenModel : InstructionScreenModelBase
  {
    private static readonly Logger logger = LogManager.GetLogger(typeof(FinishChangePlungerScreenModel).FullName);

    /// <summary>
    /// Initializes a new instance of the <see cref="FinishChangePlungerScreenModel" /> class.
    /// </summary>
    /// <param name="workflow">The workflow owning this screen.</param>
    /// <param name="title">The title of the screen.</param>
    /// <param name="statusText">The status text.</param>
    public FinishChangePlungerScreenModel(ApplicationWorkflowBase workflow, string title, string statusText)
      : base(workflow, title, statusText)
    {
    }

    public IMachineObjectData Tool { get; set; }

    protected override void HandleScreenCreated(object sender, System.EventArgs args)
    {
      base.HandleScreenCreated(sender, args);

      // Overwrites the default user action of the base class
      DefaultUserAction = new GenericUserAction(
                                         "Pop Plunger Data",
                                         TerminalResources.MenuItem_Ok,
                                         () => PopPlungerDataAndCloseWorkflow(),
                                          () => true,
                                          () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning);
    }

    private void PopPlungerDataAndCloseWorkflow()
    {
      var controller = Controller;
      if (controller == null)
      {
        return;
      }

      try
      {
        // The exit action must be both available and executable. Otherwise the exception thrown
        // here is caught below and aborts the workflow instead of exiting it normally.
        if (!ExitWorkflowUserAction.IsAvailable || !ExitWorkflowUserAction.IsExecutable)
        {
          throw new PalInvalidOperationException("User action not available/executable.");
        }

        ExitWorkflowUserAction.Execute();
      }
      catch (PalException e)
      {
        logger.ErrorException("An internal error occured: ", e);
        controller.AbortWorkflow();
      }
    }
  }
}
