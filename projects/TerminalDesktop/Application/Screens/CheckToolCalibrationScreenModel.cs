#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base.ParameterFramework;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// This class contains the necessary business logic to use and represent a User Interface screen; 
    /// renders methods, actions, events and properties that can be triggered from a presentation layer;
    /// this ScreenModel Class allows to implement a Check Tool Calibration Screen.
    /// </summary>
    public class CheckToolCalibrationScreenModel : CheckTeachingScreenModelBase
    {
        #region fields

        /// <summary>
        /// Parameter names looked up on the machine object to find the per-arm tool compensation
        /// vector.
        /// </summary>
        private const string ToolCompensationLeftHead = "CalibrationLeftHead";
        private const string ToolCompensationRightHead = "CalibrationRightHead";
        private static readonly Logger logger = LogManager.GetLogger(typeof(CheckToolCalibrationScreenModel).FullName);
        private WorkflowAssistant workflowAssistant;
        private List<IUserAction> userActions = new List<IUserAction>();
        
        #endregion fields

        #region constructors

        /// <summary>
        /// Constructor of Check Tool Calibration Screen Model to construct a Check Calibration Screen Model
        /// </summary>
        /// <param name="workflowBase">the actual used workflow</param>
        public CheckToolCalibrationScreenModel(ApplicationWorkflowBase workflowBase) : base(workflowBase)
        {
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// the status text of this model
        /// </summary>
        public override string StatusText
        {
            // string.Format with only a format string returns it with escaped braces resolved; no
            // arguments are inserted.
            get { return string.Format(TerminalResources.StatusText_CheckToolCalibration); }
        }

        /// <summary>
        /// Handles the screen shown event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the screen activated.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Reapplied on each activation so returning to the screen restores the check action
            // and refreshes the bound title, teach point and info text.
            DefaultUserAction = CheckTeachPointUserAction;
            OnPropertyChanged(TitleChanged);
            OnPropertyChanged(TeachPointChanged);
            OnPropertyChanged(InfoTextChanged);
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the screen deactivated.
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles the screen created event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;

            if (controller == null)
            {
                return;
            }
            // Cleared first so creating the screen again does not duplicate the actions.
            userActions.Clear();
            userActions.AddRange(CreateUserActions());

            // SetTeachingImage dereferences ParkstationModel when the controller exists and all
            // arms are RtcModel arms, so ParkstationModel must be set before the screen is
            // created.
            SetTeachingImage();
            TeachPoint = TeachingReference;

            // The compensation name depends only on IsLeftArm; any other arm uses the right-head
            // name.
            var toolArmCompensationName = RobotArmModel.IsLeftArm
                                              ? ToolCompensationLeftHead
                                              : ToolCompensationRightHead;
            // MachineObject must implement IParameterContainer or the cast throws.
            var toolArmCompensationParameter =
                ((IParameterContainer)MachineObject).GetParameter(toolArmCompensationName);

            if (toolArmCompensationParameter != null)
            {
                // The compensation is subtracted from the reference; when the parameter is absent
                // the reference is used unchanged.
                TeachPoint = TeachPoint - (Vector)toolArmCompensationParameter.Value;
            }

            // Linked to the controller token so cancelling the workflow also cancels this screen's
            // tasks.
            CancellationToken = CancellationTokenSource
                    .CreateLinkedTokenSource(new[] { controller.CancellationToken, }).Token;

            workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, RobotArmModel);
        }

        /// <summary>
        /// Gets the user actions that are offered by the model.
        /// </summary>
        /// <value>
        /// The user actions.
        /// </value>
        public override IEnumerable<IUserAction> UserActions
        {
            get { return userActions; }
        }

        /// <summary>
        /// the title description of this model
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                return string.Format(Culture, TerminalResources.TitleDescription_CheckToolCalibration,
                                                                                                    MachineObject.Name);
            }
        }

        /// <summary>
        /// Gets or sets the machine object that associated with instance of <see cref="CheckToolCalibrationScreenModel"/> class.
        /// </summary>
        /// <value>
        /// The machine object that associated with instance of <see cref="CheckToolCalibrationScreenModel"/> class.
        /// </value>
        public override IMachineObjectData MachineObject { get; set; }

        /// <summary>
        /// Gets the workflow assistant.
        /// </summary>
        /// <value>The workflow assistant.</value>
        protected override WorkflowAssistant WorkflowAssistant
        {
            get { return workflowAssistant; }
        }

        /// <summary>
        /// Gets the reference point by service.
        /// </summary>
        /// <value>The reference point by service.</value>
        private Vector TeachingReference
        {
            get
            {
                if (RobotArmModel != null && RobotArmModel.IsLeftArm)
                {
                    return RobotArmModel.TeachingReference;
                }

                if (RobotArmModel != null && RobotArmModel.IsRightArm)
                {
                    // The right arm takes X from the shared teaching reference but Y and Z from
                    // the right-arm reference.
                    var vector = new Vector(RobotArmModel.TeachingReference.X, RobotArmModel.TeachingReferenceRightArm.Y,
                                        RobotArmModel.TeachingReferenceRightArm.Z, "m");
                    return vector;
                }

                // Without a left or right arm the reference falls back to the origin in metres.
                return new Vector(0d, 0d, 0d, "m");
            }
        }

        /// <summary>
        /// Gets the info text of this model.
        /// </summary>
        /// <value>The info text.</value>
        public override string InfoText
        {
            get
            {
                return TerminalResources.InfoText_CheckToolCalibration;
            }
        }

        /// <summary>
        /// Gets or sets the park station model.
        /// </summary>
        public ParkStationModel ParkstationModel { get; set; }

        #endregion properties

        #region methods

        /// <summary>
        /// Sets the teaching image.
        /// </summary>
        public override void SetTeachingImage()
        {
            var controller = Controller;
            if (controller != null
                && controller.RobotArmModels.All(model => model is RobotArmRtcModel)
                && ParkstationModel.GetAllParkStations().Any())
            {
                // Only the first park station decides the image; the description name is compared
                // exactly and case-sensitively.
                var parkStations = ParkstationModel.GetAllParkStations().FirstOrDefault();
                if (parkStations != null && parkStations.DescriptionName.Equals("ChangeStationDescription"))
                {
                    TeachingImage = Controller.ImageLocator.GetImageByName("ChangeStation");
                }
                else
                {
                    TeachingImage = Controller.ImageLocator.GetImageByName("ParkStation");
                }
            }
        }

        /// <summary>
        /// Creates and executes the check reference point task.
        /// </summary>
        protected override void CheckPositionAsync()
        {
            var controller = Controller;

            if (controller == null) return;

            try
            {
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                Task<IActivityResultData>
                    canCheckPositionTask = WorkflowAssistant.CreateCheckReferencePositionTask(
                        RobotArmModel.ReferencePointReference);
                canCheckPositionTask.ContinueWith(
                    new Continuation<IActivityResultData>()
                    {
                        OnRefuse = task =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                ShowErrorMessage(MessagesKeys.MessageCommonCheckToolCalibrationFailure);
                            }
                        },

                        OnFail = task =>
                        {
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                var localizedError = task.GetLocalizedRuntimeError();

                                if (localizedError != null)
                                {
                                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, localizedError);
                                }
                                else
                                {
                                    ShowErrorMessage(MessagesKeys.MessageCommonCheckToolCalibrationFailure);
                                }
                            }
                        },

                        OnTerminate = task =>
                        {
                            // Set on every termination, including cancellation, before the outcome
                            // is inspected.
                            alreadyExecuting = true;
                            if (CancellationToken.IsCancellationRequested)
                            {
                                CleanupAndCloseWorkflowAsync(true);
                                return;
                            }

                            // Every non-cancelled end, including refuse and fail, offers the next
                            // screen as the default action.
                            DefaultUserAction = ActivateNextScreenUserAction;
                            OnActionsChanged(EventArgs.Empty);
                        }
                    }, scheduler);

                if (AcquireResource(RobotArmModel))
                {
                    canCheckPositionTask.Start(GetAppropriateExecutor(RobotArmModel));
                }
                else
                {
                    // If the arm is busy the check is skipped and the operator can move on to the
                    // next screen.
                    DefaultUserAction = ActivateNextScreenUserAction;
                }
                OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException ex)
            {
                // Unlike the plunger screen, an internal error here aborts the workflow instead of
                // returning to the home screen.
                logger.ErrorException("An internal error occured: ", ex);
                controller.AbortWorkflow();
            }
        }

        #endregion methods
    }
}
