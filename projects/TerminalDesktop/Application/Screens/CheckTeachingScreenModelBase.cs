using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Base model class for check teaching screen models.
    /// </summary>
    public abstract class CheckTeachingScreenModelBase : WorkflowScreenModelBase
    {
        /// <summary>
        /// The name of the property that contains the picture.
        /// </summary>
        public const string TeachingImageChanged = "TeachPicture";

        /// <summary>
        /// The Culture Info.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// The teaching image.
        /// </summary>
        private Image teachingImage;

        /// <summary>
        /// The TeachPoint to the displayed.
        /// </summary>
        private Vector teachPoint = new Vector(0.0, 0.0, 0.0, "m");

        private static readonly Logger logger = LogManager.GetLogger(typeof(CheckTeachingScreenModelBase).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckTeachingScreenModelBase"/> class.
        /// </summary>
        /// <param name="workflow">The workflow for the screen model.</param>
        protected CheckTeachingScreenModelBase(ApplicationWorkflowBase workflow) : base(workflow)
        {
            // Check is always available. It can only be executed while the machine is idle or
            // waiting and no utility activity runs.
            this.CheckTeachPointUserAction = new GenericUserAction(
               "Check",
               TerminalResources.MenuItem_Check,
               () => this.CheckPositionAsync(),
               () => true,
               () => this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning);

            // Previous uses the same gate as Check. Skip also requires that alreadyExecuting is
            // false, and it is shown only when CanSkip is true.
            this.PreviousScreenUserAction = new GenericUserAction
            {
                Name = "Previous",
                Text = TerminalResources.MenuItem_Back,
                Group = (int)UserActionGroups.ScreenNavigation,
                ActionMethod = () => this.ExecutePreviousPage(),
                IsExecutableMethod = () => this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning,
            };

            this.SkipUserAction = new GenericUserAction
            {
                Name = "Skip",
                Text = TerminalResources.MenuItem_Skip,
                Group = (int)UserActionGroups.ScreenNavigation,
                ActionMethod = () => this.ExecuteSkipPage(),
                IsAvailableMethod = () => this.CanSkip,
                IsExecutableMethod = () => this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.AlreadyExecuting,
            };
        }

        #region Properties
        /// <summary>
        /// Gets the TeachingImage to display.
        /// </summary>
        public virtual Image TeachingImage
        {
            get
            {
                return teachingImage;
            }

            set
            {
                // Images are compared by reference, so assigning the same instance again raises no
                // notification.
                if (teachingImage != value)
                {
                    this.teachingImage = value;
                    // The notification is raised under the value of TeachingImageChanged
                    // ("TeachPicture"), not under the property's name.
                    this.OnPropertyChanged(TeachingImageChanged);
                }
            }
        }

        /// <summary>
        /// Gets the screen switching action on this screen.
        /// </summary>
        public virtual IUserAction PreviousScreenUserAction { get; private set; }

        /// <summary>
        /// Gets the page switching action on this screen.
        /// </summary>
        public virtual IUserAction SkipUserAction { get; private set; }

        /// <summary>
        /// Gets the check teach point action on this screen.
        /// </summary>
        public IUserAction CheckTeachPointUserAction { get; private set; }

        /// <summary>
        /// Gets or sets the selected TeachPoint.
        /// </summary>
        public TeachPoints SelectedTeachPoint { get; set; }

        /// <summary>
        /// Gets or sets the TeachPoint position to be displayed in the screen.
        /// </summary>

        public virtual Vector TeachPoint
        {
            [ContractVerification(false)]
            get
            {
                return this.teachPoint;
            }

            set
            {
                // A notification is raised only when Vector's inequality operator reports a
                // change.
                if (this.teachPoint != value)
                {
                    this.teachPoint = value;
                    this.OnPropertyChanged(TeachPointChanged);
                }
            }
        }

        /// <summary>
        /// Gets SI unit of current TeachPoint. This unit can be used to display the TeachPoint position of the robot arm.
        /// </summary>
        [ContractVerification(false)]
        public virtual Unit TeachPointUnit
        {
            get
            {
                // This is always metres, whatever unit the stored teach point carries. The default
                // teach point is also in metres.
                return UnitPool.GetUnit("m");
            }
        }

        /// <summary>
        /// Gets the already executing.
        /// </summary>
        protected bool AlreadyExecuting
        {
            get
            {
                return this.alreadyExecuting;
            }
        }

        /// <summary>
        /// Derived classes set this field. While it is true, Skip cannot be executed.
        /// </summary>
        protected bool alreadyExecuting = false;

        /// <summary>
        /// Create the user actions provided on the screen.
        /// </summary>
        /// <returns>The collection of user actions available on the current screen.</returns>
        public IEnumerable<IUserAction> CreateUserActions()
        {
            // The check action is not part of this list; only Skip and Previous are returned.
            return new List<IUserAction> { this.SkipUserAction, this.PreviousScreenUserAction };
        }
        #endregion

        #region AbstractPublicMethods

        /// <summary>
        /// Gets or sets the machine object.
        /// </summary>
        public abstract IMachineObjectData MachineObject { get; set; }

        /// <summary>
        /// Checks the position of the handlinginterface.
        /// </summary>
        protected abstract void CheckPositionAsync();

        protected abstract WorkflowAssistant WorkflowAssistant
        {
            get;            
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Handles cancel activity result. 
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            // Cancel always closes the workflow. Back and Home are ignored while a utility
            // activity runs.
            this.CleanupAndCloseWorkflowAsync(true);
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the back button pressed on device.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            if (this.IsUtilityActivityRunning)
            {
                return;
            }
            this.CleanupAndCloseWorkflowAsync(true);
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the home button pressed on device.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            if (this.IsUtilityActivityRunning)
            {
                return;
            }
            this.RunMoveToHomeAndShowHomeScreenAsync();
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Sets the teaching picture.
        /// </summary>
        public virtual void SetTeachingImage()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                // SelectedTeachPoint is passed as its integer value to pick the image. Without a
                // controller, the current image stays unchanged.
                this.TeachingImage = controller.ImageLocator.GetMachineobjectImage(this.MachineObject, (int)this.SelectedTeachPoint);
            }
        }

        /// <summary>
        /// Gets the current position of the robotpart.
        /// </summary>
        /// <param name="robotPart">The robot part</param>
        /// <returns>Returns the position of the robotPart.</returns>
        protected Vector GetCurrentPosition(RobotPart robotPart)
        {
            // Vector.Zero is returned when there is no controller or a PalException occurs, so a
            // caller cannot tell a failed read from a real zero position.
            Vector currentPos = Vector.Zero;
            var controller = this.Controller;
            if (controller != null)
            {
                try
                {
                    // Head, Tool and ToolAdapter each have a dedicated service call. Any other
                    // part is read one axis at a time, in three separate calls.
                    if (robotPart == RobotPart.Head)
                    {
                        currentPos = controller.MachineServices.ExecutionService.GetHeadPosition(RobotArmModel.GetRobotArm().GetReference());
                    }
                    else if (robotPart == RobotPart.Tool)
                    {
                        currentPos = controller.MachineServices.ExecutionService.GetToolPosition(RobotArmModel.GetRobotArm().GetReference());
                    }
                    else if (robotPart == RobotPart.ToolAdapter)
                    {
                        currentPos = controller.MachineServices.ExecutionService.GetToolTipPosition(RobotArmModel.GetRobotArm().GetReference());
                    }
                    else
                    {
                        //If RobotPart is predefined, else part will not run
                        Quantity posX = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.X, robotPart);
                        Quantity posY = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Y, robotPart);
                        Quantity posZ = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Z, robotPart);
                        currentPos = new Vector(posX, posY, posZ);
                    }
                }
                catch (PalException ex)
                {
                    // Only PalException is caught; any other exception reaches the caller.
                    logger.ErrorException("Couldn't retrieve current position. ", ex);
                }
            }
            return currentPos;

        }

        #endregion

        protected virtual void ExecuteSkipPage()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                controller.ActivateNextScreen();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the skip button is active
        /// </summary>
        protected virtual bool CanSkip
        {
            get
            {
                var controller = this.Controller;
                // Skip is offered only on a dual-head robot, and never without a controller.
                return controller != null && controller.RobotResources.IsDualHeadRobot;
            }
        }

    }
}
