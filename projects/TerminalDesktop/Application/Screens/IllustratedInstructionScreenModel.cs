using Telbezo.Palplus.LocalTerminal.Application.Main;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Telbezo.Palplus.PalPlusApi.Task;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// This screen describes a action which is necessary for the currently running workflow. It contains the
  /// title of the currently running workflow, a text which shows the current step and a text which describes the
  /// action which has to be performed.
  /// </summary>
  [SuppressMessage("Sonar", "S4136:Method overloads should be grouped together", Justification = "<Ausstehend>")]
  public class IllustratedInstructionScreenModel : WorkflowScreenModelBase
  {
    public const string IllustrationChanged = "Illustration";

    private Image illustration;

    private readonly string statusText;

    private readonly string titleDescription;

    /// <summary>
    /// Initializes a new instance of the <see cref="IllustratedInstructionScreenModel"/> class.
    /// </summary>
    /// <param name="workflow">The workflow owning this screen.</param>
    /// <param name="statusText">The status text (breadcrumb to where this screen is located within a workflow).</param>
    /// <param name="titleDescription">The description of the title (name of what the user is operating with).</param>
    public IllustratedInstructionScreenModel(ApplicationWorkflowBase workflow, string statusText, string titleDescription)
      : base(workflow)
    {
      // Both texts must be non-empty. The exception message is the parameter name.
      if (string.IsNullOrEmpty(statusText))
      {
        throw new ArgumentException("statusText");
      }

      if (string.IsNullOrEmpty(titleDescription))
      {
        throw new ArgumentException("titleDescription");
      }

      // The next-screen action inherited from the base class is the default from construction on.
      DefaultUserAction = ActivateNextScreenUserAction;

      this.statusText = statusText;
      this.titleDescription = titleDescription;
    }

    public override string StatusText
    {
      get
      {
        return statusText;
      }
    }

    public Image Illustration
    {
      get
      {
        return illustration;
      }

      set
      {
        // The change is raised on every assignment, even when the image is the same.
        illustration = value;
        OnPropertyChanged(IllustrationChanged);
      }
    }

    public override string TitleDescription
    {
      get
      {
        return titleDescription;
      }
    }

    public override void HandleBackButtonPressed()
    {
      if (Controller == null)
      {
        return; // Workflow was terminated
      }

      // Back is ignored while a utility activity runs.
      if (IsUtilityActivityRunning)
      {
        return;
      }

      RunMoveToHomeAndShowHomeScreenAsync();

      // Lets the view re-query the actions after the move home has been started.
      OnActionsChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Handles the both function buttons pressed. No action here as the current execution shall not be aborted.
    /// </summary>
    public override void HandleBothFunctionButtonsPressed()
    {
    }

    protected override void HandleScreenDeactivated(object sender, EventArgs e)
    {
    }

    protected override void HandleScreenCreated(object sender, EventArgs e)
    {
      var controller = Controller;
      if (controller == null)
      {
        return; // Workflow was terminated
      }

      // Each creation gets a new token linked to the workflow's token.
      CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(
        controller.CancellationToken).Token;
    }

    /// <summary>
    /// Displays this screen.
    /// </summary>
    protected override void HandleScreenShown(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Begins with this screens work.
    /// </summary>
    protected override void HandleScreenActivated(object sender, EventArgs e)
    {
      if (Controller == null)
      {
        return; // Workflow was terminated
      }

      // Activation disables editing and re-raises title, info text and illustration, so values
      // assigned before the screen became active are shown.
      CanBeEdited = false;

      OnPropertyChanged(TitleChanged);

      OnPropertyChanged(InfoTextChanged);

      OnPropertyChanged(IllustrationChanged);

      OnActionsChanged(EventArgs.Empty);
    }
  }
}
