/*
 * Menu action for maintenance users that starts a manual tool change on a robot arm. IsAvailable
 * checks only the controller's user role. IsExecutable also needs an idle machine, a left arm and
 * no edit mode, and on dual-head robots it needs the teaching references of both arms. Execute
 * reloads every arm model and refreshes its calibration and homing flags, then refuses with an
 * error dialog unless all arms are calibrated and homed. If an arm is resolved,
 * ChangeToolManuallyWorkflow starts directly for it; otherwise a selector screen lets the user
 * pick the left or right arm.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	internal class ChangeToolManuallyUserAction : AbstractUserAction
	{
		private static readonly NLog.Logger logger = LogManager.GetLogger(typeof (ChangeToolManuallyUserAction).FullName);

		public ChangeToolManuallyUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_ChangeTool, menuPath)
		{
			// Later members read screenModel.Controller without checking screenModel, so a null
			// model is rejected here.
			if (screenModel == null) throw new ArgumentNullException("screenModel");
			this.screenModel = screenModel;
		}

		public override bool HasPermission(AccessLevels role)
		{
			// Flag test on the role: any role whose flags include Maintenance passes, including
			// combined roles.
			return (role & AccessLevels.Maintenance) > 0;
		}

		public override bool IsAvailable
		{
			get
			{
				TerminalController controller = screenModel.Controller;
				// Without a controller there is no user role to check, so the action is hidden.
				if (controller == null)
					return false;

				return HasPermission(controller.UserRole);
			}
		}

		public override bool IsExecutable
		{
			get
			{
				TerminalController controller = screenModel.Controller;
				if (controller != null)
				{
                    // Starts as true so single-head robots skip the reference check entirely.
                    bool isDualHeadRobotReferenceSet = true;
                    if (controller.RobotResources.IsDualHeadRobot)
                    {
                        isDualHeadRobotReferenceSet = false;
                        // FirstOrDefault gives null when no model matches; then the flag stays
                        // false and a dual-head robot is not executable.
                        var leftRobotArmModel = controller.RobotArmModels.FirstOrDefault(model => model.IsLeftArm);
                        var rightRobotArmModel = controller.RobotArmModels.FirstOrDefault(model => model.IsRightArm);
                        if (leftRobotArmModel != null && rightRobotArmModel != null)
                        {
                            // The left arm counts as referenced when its teaching reference X
                            // quantity is positive in SI units, and the right arm uses its own
                            // flag; for example, a left X of 0 blocks execution even if the right
                            // arm is set.
                            isDualHeadRobotReferenceSet = leftRobotArmModel.TeachingReference.QuantityX.ValueSI > 0 && rightRobotArmModel.IsTeachingReferenceRightArmSet;
                        }
                    }

					// A left arm is required here, so a configuration with only a right arm stays
					// non-executable.
					return screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm &&
					       !screenModel.IsInEditMode && isDualHeadRobotReferenceSet;
				}
				return false;
			}
		}

		public override void Execute()
		{
			TerminalController controller = screenModel.Controller;
			if (controller == null)
				return;

			if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
			{
				IRobotArmModel selectedRobotArmModel;
				// A failed resolution is only logged and execution continues; a null result leads
				// to the selector screen below.
				if (!TryGetRobotArmModel(out selectedRobotArmModel))
					logger.Info(
						string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!", GetType().Name));

				foreach (IRobotArmModel robotArmModel in controller.RobotArmModels)
				{
					// Reload and flag refresh happen before the All check so that it judges
					// current drive state rather than cached values.
					robotArmModel.Reload();
					robotArmModel.RetrieveCalibrationAndHomingFlags();
				}

				// All is true for an empty sequence, so with no arm models this branch is taken.
				if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
				{
					try
					{
						if (selectedRobotArmModel == null)
						{
							// The left arm (index 0) is preselected, and the workflow given to the
							// selector has no arm assigned yet.
							controller.ActivateNextScreen(new RobotResourcesSelectorView(),
							                              new RobotResourcesSelectorViewModel(
							                              	new ChangeToolManuallyWorkflow(controller))
							                              {
                                                              SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm},
							                              		DefaultSelection = 0,
							                              });
						}
						else
						{
							var changeToolManuallyWorkflow = new ChangeToolManuallyWorkflow(controller){RobotArmModel = selectedRobotArmModel};
							controller.StartWorkflow(changeToolManuallyWorkflow);
						}
					}
					catch (PalException ex)
					{
						logger.ErrorException("Operation failed: ", ex);
					}
				}
				else
				{
					// If every arm is calibrated, the failing check must be homing; otherwise
					// calibration is reported, even when homing is also missing.
					string errorMessage = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated)
					                      	? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
					                      	: ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);

					ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
					return;
				}
			}
			else
			{
				// Reached only when neither a left nor a right arm exists.
				ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
				                             ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
			}
		}
	}
}
