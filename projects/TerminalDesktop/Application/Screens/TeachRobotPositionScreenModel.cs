/*
 * Drives the teaching of one robot position, either a module's eject position or its shutdown
 * position, chosen by the TeachPositions value passed to the constructor. On screen creation it
 * builds a TeachModuleAssistant, reads the stored position into TeachPoint and keeps a copy in
 * RestoreTeachPoint. On activation it locks manual editing and checks the tool position.
 * SaveChangedTeachPoint checks the vector against the axis limits and stores it through the
 * assistant, while ClearPosition stores a zero vector; both, like TeachingPart, branch on
 * TeachPosition.
 */
using System;
using System.ComponentModel;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Screen to teach ejection position or shutdown position
    /// </summary>
    public class TeachRobotPositionScreenModel : TeachRobotPositionScreenModelBase
    {
        #region Precondition

        /// <summary>
        /// Describing the position that is taught on this screen.
        /// </summary>
        public enum TeachPositions
        {
            /// <summary>
            /// Teach eject position tool
            /// </summary>
            EjectPosition = 1,
            /// <summary>
            /// Teach shutdown position
            /// </summary>
            ShutdownPosition = 2
        }

        private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(TeachRobotPositionScreenModel).FullName);

        #endregion

        #region Private Members

        /// <summary>
        /// Created in HandleScreenCreated only when a controller exists; SaveChangedTeachPoint and
        /// ClearPosition call it, so they rely on that step having run.
        /// </summary>
        private Utilities.TeachModuleAssistant workflowAssistant;
        /// <summary>
        /// Holds only the base description; the getter appends RobotArmSuffix.
        /// </summary>
        private string titleDescription;
        
        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public TeachRobotPositionScreenModel(TeachingWorkflowBase workflowBase, Utilities.IRobotArmModel robotArmModel, TeachPositions teachPosition)
            : base(workflowBase, robotArmModel)
        {
            // The position kind is fixed here, and the private setter keeps it from changing from
            // outside.
            this.TeachPosition = teachPosition;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Decsribes the part, which the robot has to move
        /// </summary>
        public override RobotPart TeachingPart
        {
            // Shutdown is taught with the syringe and eject with the needle guide;
            // SaveChangedTeachPoint likewise reads the live syringe position for shutdown.
            get { return this.TeachPosition == TeachPositions.ShutdownPosition ? RobotPart.Syringe : RobotPart.NeedleGuide; }
        }

        /// <summary>
        /// Current Eject Module as Status Text
        /// </summary>
        public override string StatusText
        {
            // The status line shows the name of the module being taught.
            get { return ((IMachineObjectData)TeachModule).Name; }
        }

        /// <summary>
        /// Description of the screen title.
        /// </summary>
        public override string TitleDescription
        {
            // Example: with "Teach" stored, the result is "Teach" followed by RobotArmSuffix; a
            // null stored value counts as empty in the concatenation.
            get { return titleDescription + RobotArmSuffix; }
            set { titleDescription = value; }
        }

        /// <summary>
        /// sets the image for the teaching position
        /// </summary>
        public override void SetTeachingImage()
        {
            TerminalController controller = this.Controller;
            // Without a controller the image is left unchanged.
            if (controller == null)
            {
                return;
            }

            // Both position kinds show the same image.
            this.TeachingImage = controller.ImageLocator.GetImageByName("ExchangePosition");
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Initializes the screen model and reads the current eject or shutdown position.
        /// </summary>
        /// <param name="sender">Screen Sender</param>
        /// <param name="e">EventArg</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Without a controller nothing is set up, not even the base handler, so
            // workflowAssistant stays null.
            TerminalController baseController = this.Controller;
            if (baseController == null)
            {
                return;
            }

            // The assistant works with the controller's data service and this screen's robot arm
            // model.
            this.workflowAssistant = new Utilities.TeachModuleAssistant(baseController.MachineServices.DataService, RobotArmModel);

            base.HandleScreenCreated(sender, e);

            #region Get current eject position

            // A zero vector in metres is the fallback kept when TeachModule is null or the read
            // fails early.
            this.TeachPoint = new Vector(0, 0, 0, "m");

            try
            {
                if (this.TeachModule != null)
                {
                    if (this.TeachPosition == TeachPositions.EjectPosition)
                    {
                        // get current eject position
                        this.TeachPoint = this.TeachModule.EjectPosition.Value;

                        // set info text 
                        this.InfoText = TerminalResources.InfoText_TeachEjectPosition;
                    }
                    else
                    {
                        // get machine object
                        IMachineObjectData classObject = baseController.MachineServices.DataService.GetMachineObject(
                            ((IMachineObjectData)this.TeachModule).GetReference(),
                            ParameterFragment.Setup);

                        // For shutdown, the module is fetched again from the data service with the
                        // Setup fragment, and its ShutdownPosition parameter value is cast to
                        // Vector.
                        IParameterContainer paramContainer = (IParameterContainer)classObject;

                        // get shutdown current position
                        this.TeachPoint = (Vector)paramContainer.GetParameter("ShutdownPosition").Value;

                        // set info text 
                        this.InfoText = TerminalResources.InfoText_TeachShutdownPosition;
                    }
                }
            }
            catch (PalException ex)
            {
                // Only PalException is caught, and TeachPoint keeps whatever it held when the
                // exception occurred.
                logger.ErrorException("Can't retrieve eject- or shtdown-position.", ex);
            }

            // save initial teaching position
            this.RestoreTeachPoint = this.TeachPoint;

            #endregion
        }

        /// <summary>
        /// Called when screen activated
        /// </summary>
        /// <param name="sender">Screen Sender</param>
        /// <param name="e">EventArgs</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // disable edit values to teach point
            this.CanBeEdited = false;

            // check for tool position
            this.CheckToolPosition();

            // update screen
            this.TriggerPropertiesChanged();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Describes the current teach poisiton which is teach eject or shutdown position
        /// </summary>
        private TeachPositions TeachPosition { get; set; }

        /// <summary>
        /// Saves the new teach position
        /// </summary>
        public override bool SaveChangedTeachPoint()
        {
            // Returns false without a controller, so nothing is saved.
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return false;
            }

            try
            {
                Vector teachVector;

                if (this.TeachPosition == TeachPositions.ShutdownPosition)
                {
                    // Shutdown stores the syringe's current position, not the TeachPoint value.
                    teachVector = this.GetCurrentPosition(RobotPart.Syringe);
                }
                else
                {
                    // Eject builds a new Vector from TeachPoint's X, Y and Z, using the SIUnit of
                    // its unit.
                    teachVector = new Vector(this.TeachPoint.X, this.TeachPoint.Y, this.TeachPoint.Z, this.TeachPoint.Unit.SIUnit);
                }

                #region check vector values with axis limits
                // X is checked only for the left arm, while Y and Z are always checked; each
                // failure shows its own dialog and returns false before anything is stored.
                if (robotArmModel.IsLeftArm && !CheckAxisLimit(teachVector.QuantityX, RobotAxis.X))
                {
                    ScreenHelper.ShowErrorDialog(
                        controller.TerminalShell,
                        controller.DefaultDialogTitle,
                        Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageEjectPositionLimitExceededX, new object[0]));
                    return false;
                }
                if (!CheckAxisLimit(teachVector.QuantityY, RobotAxis.Y))
                {
                    ScreenHelper.ShowErrorDialog(
                        controller.TerminalShell,
                        controller.DefaultDialogTitle,
                        Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageEjectPositionLimitExceededY, new object[0]));
                    return false;
                }
                if (!CheckAxisLimit(teachVector.QuantityZ, RobotAxis.Z))
                {
                    ScreenHelper.ShowErrorDialog(
                        controller.TerminalShell,
                        controller.DefaultDialogTitle,
                        Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageEjectPositionLimitExceededZ, new object[0]));
                    return false;
                }
                #endregion

                // save vector depending on the position being taught
                if (this.TeachPosition == TeachPositions.EjectPosition)
                {
                    // The matching assistant method stores the vector for the module being taught.
                    this.workflowAssistant.SaveEjectPosition(TeachModule, teachVector);
                }
                else if (this.TeachPosition == TeachPositions.ShutdownPosition)
                {
                    this.workflowAssistant.SaveShutdownPosition(TeachModule, teachVector);
                }

                // True is returned only after a store that threw no PalException.
                return true;
            }
            catch (PalException ex)
            {
                // A PalException is logged and reported as a failed save, and the method then
                // returns false.
                logger.ErrorException("Internal Error during saving new robot position.", ex);
                ScreenHelper.ShowErrorDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageSaveFailed, new object[0]));
            }
            return false;
        }

        /// <summary>
        /// Clears the changed values from model
        /// </summary>
        protected override void ClearPosition()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                // The zero vector keeps the SI unit of TeachPoint's unit.
                Vector teachVector = new Vector(0, 0, 0, this.TeachPoint.Unit.SIUnit);

                // clear current position
                if (this.TeachPosition == TeachPositions.EjectPosition)
                {
                    // The vector is stored before TeachPoint is updated, so the model only shows
                    // zero once the store succeeds.
                    this.workflowAssistant.SaveEjectPosition(TeachModule, teachVector);
                }
                else if (this.TeachPosition == TeachPositions.ShutdownPosition)
                {
                    this.workflowAssistant.SaveShutdownPosition(TeachModule, teachVector);
                }

                // set model property
                this.TeachPoint = teachVector;
            }
            catch (PalException ex)
            {
                // On failure TeachPoint keeps its old value, and only a dialog reports the
                // problem.
                logger.ErrorException("Could not clear robot position.", ex);
                ScreenHelper.ShowErrorDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageSaveFailed, new object[0]));
            }
        }
        #endregion
    }
}
