/*
 * Menu action that starts teaching the park station shown on a module screen, limited to
 * administrator or service users. Execute refreshes every robot arm's calibration and homing flags
 * and requires all arms to be calibrated and homed; otherwise it shows an error dialog naming the
 * missing step. With a resolved arm it starts a TeachParkstationWorkflow directly; otherwise it
 * opens a selector for the left or right arm that carries that workflow.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	internal class TeachParkstationUserAction : AbstractUserAction
	{
		#region

		private static readonly Logger logger = LogManager.GetLogger(typeof(TeachParkstationUserAction).FullName);

		#endregion

		#region Constructors

		public TeachParkstationUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_TeachModule, menuPath)
		{
			if (screenModel == null)
			{
				throw new ArgumentNullException("screenModel");
			}

			// The model supplies the controller and machine object for all members, hence the null
			// check.
			this.screenModel = screenModel;
		}

		#endregion

		#region IUserAction Members

		public override bool IsAvailable
		{
			get
			{
				var controller = this.screenModel.Controller;
				if (controller == null)
				{
					return false;
				}

				return this.HasPermission(controller.UserRole);
			}
		}

		public override bool IsExecutable
		{
			get
			{
				var controller = this.screenModel.Controller;
				if (controller == null)
				{
					return false;
				}

				// Needs an idle machine, a left robot arm and no edit in progress; a missing
				// controller already returns false above.
				return this.screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm && !this.screenModel.IsInEditMode;
			}
		}

		public override bool HasPermission(AccessLevels role)
		{
			// True if the role flags include administrator or service level.
			return (role & (AccessLevels.AdministratorLevel | AccessLevels.ServiceLevel)) > 0;
		}

		/// <summary>
		/// The user action's execution.
		/// </summary>
		public override void Execute()
		{
			var controller = this.screenModel.Controller;
			if (controller == null)
			{
				return;
			}

			// Without any arm, only the no-robot-arm error is shown.
			if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
			{
				IRobotArmModel robotArmModel;
				// A failed lookup is logged and execution goes on; a null robotArmModel then leads
				// to the selector.
				if (!this.TryGetRobotArmModel(out robotArmModel))
				{
					// it was clicked on the menu, but we didn't remember which arm was active
					logger.Info(
						string.Format(
							CultureInfo.InvariantCulture,
							"Class '{0}': Couldn't resolve robot-arm!",
							this.GetType().Name));
				}

				// get the current information of the drives
				foreach (var arm in controller.RobotArmModels)
				{
					// Flags are refreshed first so the All check below uses the current drive
					// state.
					arm.Reload();
					arm.RetrieveCalibrationAndHomingFlags();
				}

				if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
				{
					if (robotArmModel == null)
					{
						// choose which robot resource to use
						var robotResourcesView = new RobotResourcesSelectorView();
						var robotResourcesModel =
							new RobotResourcesSelectorViewModel(
								new TeachParkstationWorkflow(controller, this.screenModel.MachineObject))
									{
										SelectorItems =
											new[]
												{
													controller.RobotResources.LeftRobotArm,
													controller.RobotResources.RightRobotArm
												},
										DefaultSelection = 0
									};

						// Index 0 preselects the left arm in the selector.
						controller.ActivateNextScreen(robotResourcesView, robotResourcesModel);
					}
					else
					{
						// we remember which arm is to be used
						var workflow = new TeachParkstationWorkflow(controller, this.screenModel.MachineObject)
										{
											RobotArmModel =
												robotArmModel
										};

						controller.StartWorkflow(workflow);
					}
				}
				else
				{
					// For example, two arms that are both calibrated but with one not homed give
					// the not-homed message; any uncalibrated arm gives the not-calibrated
					// message.
					string message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated)
					                 	? ModelTranslations.FormatMessage(
											MessagesKeys.MessageDrivesNotHomed)
					                 	: ModelTranslations.FormatMessage(
											MessagesKeys.MessageDrivesNotCalibrated);
					ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
				}
			}
			else
			{
				ScreenHelper.ShowErrorDialog(
					controller.TerminalShell,
					controller.DefaultDialogTitle,
					ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
			}
		}

		#endregion
	}
}
