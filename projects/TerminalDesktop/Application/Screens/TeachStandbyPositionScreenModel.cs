/*
 * Screen model for teaching a module's standby position with a robot arm. On creation it loads the
 * module's stored home position, or a zero vector in metres if none can be read, as both the
 * current and the restore teach point. On activation in the StartTeaching state it starts teaching
 * by the robot arm. Saving keeps only X and Y, checks each against the robot's axis limits, and
 * writes through an assistant built at screen creation; clearing writes a zero vector through the
 * same assistant, so creation must come first.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class TeachStandbyPositionScreenModel : TeachRobotPositionScreenModelBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(TeachStandbyPositionScreenModel).FullName);
        /// <summary>
        /// Built in HandleScreenCreated from the controller's data service and stays null until
        /// then, so saving and clearing depend on the screen having been created while a controller
        /// was present.
        /// </summary>
        private TeachModuleAssistant workflowAssistant;

        public TeachStandbyPositionScreenModel(TeachingWorkflowBase workflowBase, IRobotArmModel robotArmModel)
            : base(workflowBase, robotArmModel)
        {
        }

        #region implementation of 'TeachRobotPositionScreenModelBase'

        public override string StatusText
        {
            get { return ((IMachineObjectData)TeachModule).Name; }
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var executor = Controller;
            if (executor == null)
            {
                return;
            }

            // Created before the base handler runs, and only when a controller exists.
            workflowAssistant = new TeachModuleAssistant(executor.MachineServices.DataService, RobotArmModel);
            base.HandleScreenCreated(sender, e);

            // Fallback used when TeachModule is null or reading HomePosition throws a
            // PalException; the screen then starts at the origin in metres.
            Vector newPosition = new Vector(0.0, 0.0, 0.0, "m");

            InfoText = TerminalResources.InfoText_TeachStandbyPosition;
            try
            {
                if (TeachModule != null)
                {
                    newPosition = TeachModule.HomePosition.Value;
                }
            }
            catch (PalException ode)
            {
                logger.Info("Cannot retrieve HomePosition. Reason: " + ode.Message);
            }

            TeachPoint = newPosition;
            // The restore point starts as the loaded position, giving the user a value to return
            // to after moving the arm.
            RestoreTeachPoint = TeachPoint;
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Editing is turned off on every activation; only the StartTeaching state also sets
            // the info text and starts teaching by the robot arm.
            CanBeEdited = false;

            if (TeachState == TeachingState.StartTeaching)
            {
                CanBeEdited = false;
                InfoText = TerminalResources.InfoText_TeachStandbyPosition;
                StartTeachingByRobotArm();
            }

            TriggerPropertiesChanged();
        }

        public override string TitleDescription
        {
            get { return TerminalResources.TitleDescription_TeachStandbyPosition + RobotArmSuffix; }
        }

        public override bool SaveChangedTeachPoint()
        {
            var executor = Controller;
            if (executor == null)
            {
                return false;
            }

            try
            {
                // The standby position can only be set via X and Y coordinates. The Z-axis is not used, so
                // create a new position vector with 0.0 for the Z quantity value.
                var standbyPosition = new Vector(TeachPoint.X, TeachPoint.Y, 0.0, TeachPoint.Unit.SIUnit);

                // X is checked first: if it is out of range the user sees the X message, Y is
                // never checked and nothing is saved.
                var limitsX = CheckAxisLimit(standbyPosition.QuantityX, RobotAxis.AXIS_X);
                if (!limitsX)
                {
                    ScreenHelper.ShowErrorDialog(executor.TerminalShell, executor.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageStandbyPositionLimitExceededX));
                    return false;
                }

                var limitsY = CheckAxisLimit(standbyPosition.QuantityY, RobotAxis.AXIS_Y);
                if (!limitsY)
                {
                    ScreenHelper.ShowErrorDialog(executor.TerminalShell, executor.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageStandbyPositionLimitExceededY));
                    return false;
                }

                // Reached only when both axes are within limits; the stored Z is always 0.0
                // whatever the taught Z was.
                workflowAssistant.SaveStandbyPosition(TeachModule, standbyPosition);
                return true;
            }
            catch (ObjectDataAccessException oda)
            {
                // Only data-access failures are caught here and reported to the user; the method
                // then falls through to return false.
                logger.Error(CultureInfo.InvariantCulture, "Internal Error during saving new teaching point(s): " + oda.Message);
                ScreenHelper.ShowErrorDialog(executor.TerminalShell, executor.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
            }

            return false;
        }

        protected override void ClearPosition()
        {
            var executor = Controller;
            if (executor == null)
            {
                return;
            }

            try
            {
                // Z is never used so just reset X and Y coordinates.
                var resetStandbyPosition = new Vector(0.0, 0.0, 0.0, TeachPoint.Unit.SIUnit);

                // The store is written before TeachPoint changes, so if the save throws a
                // PalException the displayed point keeps its old value.
                workflowAssistant.SaveStandbyPosition(TeachModule, resetStandbyPosition);

                TeachPoint = resetStandbyPosition;
            }
            catch (PalException oda)
            {
                logger.Error(CultureInfo.InvariantCulture, "Internal Error during saving new teaching point(s): " + oda.Message);
                ScreenHelper.ShowErrorDialog(executor.TerminalShell, executor.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
            }
        }

        #endregion
    }
}
