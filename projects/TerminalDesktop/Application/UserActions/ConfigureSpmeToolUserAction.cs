using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Defines the user action to configure a SPME automation system at an EFEM.
    /// </summary>
    internal class ConfigureSpmeToolUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ConfigureSpmeToolUserAction).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureSpmeToolUserAction"/> class.
        /// </summary>
        /// <param name="screenModel">Defines the <see cref="ModuleScreenModel"/> owning this action.</param>
        /// <param name="menuPath">Defines the menu-items path of this action.</param>
        /// <exception cref="ArgumentNullException"><paramref name="screenModel"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><see cref="ModuleScreenModel.MachineObject">machine-object</see> of <paramref name="screenModel"/> is <c>null</c>.</exception>
        public ConfigureSpmeToolUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_ConfigureSpmeTool, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            if (screenModel.MachineObject == null)
            {
                throw new ArgumentException(TARGET);
            }

            this.screenModel = screenModel;
        }

        /// <summary>
        /// Checks whether the specified role is authorized to execute, to use, or to set this action.
        /// </summary>
        /// <param name="role">Defines the role to be checked.</param>
        /// <returns><c>true</c> if the specified role is authorized; otherwise <c>false</c>.</returns>
        public override bool HasPermission(AccessLevels role)
        {
            // Supervisor is also permitted here, unlike collision-avoidance configuration.
            return ((role & (AccessLevels.Operator | AccessLevels.Maintenance | AccessLevels.Supervisor)) > 0);
        }

        /// <summary>
        /// Gets a value indicating whether this action is currently available.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        public override bool IsAvailable
        {
            get
            {
                TerminalController terminalController = this.screenModel.Controller;
                if (terminalController == null)
                {
                    return false;
                }
                return this.HasPermission(terminalController.UserRole);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this action is currently executable.
        /// </summary>
        /// <value><c>true</c> if this instance is executable; otherwise, <c>false</c>.</value>
        public override bool IsExecutable
        {
            get
            {
                TerminalController terminalController = this.screenModel.Controller;
                if (terminalController == null)
                {
                    return false;
                }

                // Left-arm presence is required to enable the action, although Execute itself
                // accepts a right-only robot.
                return this.screenModel.IsMachineIdle() && terminalController.RobotResources.HasLeftRobotArm && !this.screenModel.IsUtilityActivityRunning && !this.screenModel.IsInEditMode;
            }
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public override void Execute()
        {
            TerminalController terminalController = this.screenModel.Controller;
            if (terminalController == null)
            {
                return;
            }

            if (terminalController.RobotResources.HasLeftRobotArm || terminalController.RobotResources.HasRightRobotArm)
            {
                IRobotArmModel currentRobotArm;
                // A failed resolution is only logged; a null arm leads to the arm selector below.
                bool resolved = this.TryGetRobotArmModel(out currentRobotArm);

                if (!resolved)
                {
                    logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!", GetType().Name));
                }

                // Flags are refreshed before the all-arms check so stale state cannot pass it.
                foreach (IRobotArmModel item in terminalController.RobotArmModels)
                {
                    item.Reload();
                    item.RetrieveCalibrationAndHomingFlags();
                }

                // Unlike the check actions, no tool-availability or reference-point check gates
                // SPME configuration.
                if (terminalController.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                {
                    if (currentRobotArm == null)
                    {
                        var workflow = new ConfigureSpmeWorkflow(terminalController, new[] { this.screenModel.MachineObject });

                        var activateConfigureSpmeScreen = new RobotResourcesSelectorViewModel(workflow)
                                                          {
                                                              SelectorItems = new MachineObjectReference[]
                                                                              {
                                                                                  terminalController.RobotResources.LeftRobotArm,
                                                                                  terminalController.RobotResources.RightRobotArm
                                                                              },
                                                              DefaultSelection = 0
                                                          };

                        terminalController.ActivateNextScreen(new RobotResourcesSelectorView(), activateConfigureSpmeScreen);
                        return;
                    }

                    var spmeWorkflow = new ConfigureSpmeWorkflow(terminalController, new[] { this.screenModel.MachineObject }) { RobotArmModel = currentRobotArm };
                    terminalController.StartWorkflow(spmeWorkflow);
                }
                else
                {
                    // Calibration failure takes priority; homing is blamed only when every arm is
                    // calibrated.
                    string message = terminalController.RobotArmModels.All(item => item.IsRobotArmCalibrated)
                        ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                        : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, message);
                }
            }
            else
            {
                ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
            }
        }
    }
}
