/*
 * Menu action that opens the installation screen matching the machine's robot configuration. It is
 * offered only to roles carrying the ChangeConfig access bit. It is enabled only when the machine
 * state can be read, the machine is idle and a left arm exists. Execute picks the screen model by
 * robot type: one model for dual-head robots, and otherwise one model per concrete type of the
 * default robot arm model.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class ActivateInstallationWizardScreenUserAction : AbstractUserAction
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ActivateInstallationWizardScreenUserAction).FullName);

        /// <summary>
        /// Source of machine state, user role, robot resources and screen navigation. The
        /// constructor rejects null.
        /// </summary>
        private readonly TerminalController controller;

        public ActivateInstallationWizardScreenUserAction(TerminalController controller, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Installation, menuPath)
        {
            if (controller == null) { throw new ArgumentNullException("controller"); }

            this.controller = controller;
        }

        public override bool IsExecutable
        {
            get
            {
                StateDescription machineState;
                // A failure to read the state is logged and disables the entry, instead of
                // propagating out of the getter.
                try
                {
                    machineState = this.controller.MachineState;
                }
                catch (PalOperationFailedException ex)
                {
                    // machine is down; do not execute 
                    logger.ErrorException("Can not read state description", ex);
                    return false;
                }

                // Both must hold. A machine without a left arm keeps the entry disabled even when
                // it is idle.
                return machineState.IsMachineIdle && controller.RobotResources.HasLeftRobotArm;
            }
        }

        public override bool IsAvailable
        {
            get
            {
                // Bitwise test: any role whose flags include ChangeConfig passes, whatever other
                // bits are set.
                return ((controller.UserRole & Base.AccessLevels.ChangeConfig) > 0);
            }
        }

        public override void Execute()
        {
            if (controller != null)
            {
                // A missing left arm shows the no-robot-arm dialog and opens no screen.
                if (!controller.RobotResources.HasLeftRobotArm)
                {
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                }
                else
                {
                    // Dual-head robots use one shared model, whatever their arm types are.
                    if (controller.RobotResources.IsDualHeadRobot)
                    {
                        controller.ActivateNextScreen(new InstallationScreenView(), new InstallationScreenModelDualHead());
                    }
                    else
                    {
                        // The type checks run in order and the first match wins. A default arm
                        // model of any other type opens no screen and shows no message.
                        if (controller.DefaultRobotArmModel is RobotArmRtcModel)
                        {
                            controller.ActivateNextScreen(new InstallationScreenView(), new InstallationScreenModelRtc());
                        }
                        else if (controller.DefaultRobotArmModel is RobotArmRsiModel)
                        {
                            controller.ActivateNextScreen(new InstallationScreenView(), new InstallationScreenModelRsi());
                        }
                        else if (controller.DefaultRobotArmModel is RobotArmLsiModel)
                        {
                            controller.ActivateNextScreen(new InstallationScreenView(), new InstallationScreenModelLsi());
                        }
                        else if (controller.DefaultRobotArmModel is RobotArmDsiModel)
                        {
                            controller.ActivateNextScreen(new InstallationScreenView(), new InstallationScreenModelDsi());
                        }
                    }
                }
            }
        }
    }
}
