/*
 * Menu action that lets administrator or service users start a needle-penetration check on the
 * rack behind a module screen. Before starting, it reloads every robot arm and requires all of
 * them to be calibrated and homed; otherwise it shows an error dialog. If TryGetRobotArmModel
 * yields an arm, the CheckNeedlePenetrationWorkflow is started directly with it. Otherwise a
 * selector screen offering the left and right arm is opened with the workflow attached.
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
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	internal class SetPenetrationDepthUserAction : AbstractUserAction
	{
		#region

		private static readonly Logger logger = LogManager.GetLogger(typeof(SetPenetrationDepthUserAction).FullName);

		#endregion

		#region Constructors and Destructors

		public SetPenetrationDepthUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_CheckNeedlePenetration, menuPath)
		{
			if (screenModel == null)
			{
				throw new ArgumentNullException("screenModel");
			}
			// Every getter and Execute read the controller through this model, so a null model is
			// rejected here.
			this.screenModel = screenModel;
		}

		#endregion

		#region Public Properties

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
				// Executable only with a controller, an idle machine, a left robot arm present and
				// no edit in progress.
				return controller != null && (this.screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm && !this.screenModel.IsInEditMode);
			}
		}

		#endregion

		#region Public Methods and Operators

		public override bool HasPermission(AccessLevels role)
		{
			// The role is a flag set, and the result is true if it contains either level; for
			// example, a role with only ServiceLevel set passes.
			return (role & (AccessLevels.AdministratorLevel | AccessLevels.ServiceLevel)) > 0;
		}

		public override void Execute()
		{
			var controller = this.screenModel.Controller;
			if (controller == null)
			{
				return;
			}

			if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
			{
				IRobotArmModel robotArmModel;
				// A failed lookup is only logged and execution continues; whenever robotArmModel
				// is null the arm selector is opened below.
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
					// Each arm's calibration and homing flags are refreshed here because the All
					// check below reads them.
					arm.Reload();
					arm.RetrieveCalibrationAndHomingFlags();
				}

				if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
				{
					if (robotArmModel == null)
					{
						// choose robot resource to use
						var robotResourcesView = new RobotResourcesSelectorView();
						var robotResourcesModel =
							new RobotResourcesSelectorViewModel(
								new CheckNeedlePenetrationWorkflow(controller, screenModel.MachineObject.ToModelObject<PalPlusObjects.MachineObjects.Rack>()))
									{
										SelectorItems =
											new[]
												{
													controller.RobotResources.LeftRobotArm,
													controller.RobotResources.RightRobotArm
												},
										DefaultSelection = 0
									};

						// Default selection 0 preselects the left arm; the workflow is carried by
						// the selector model rather than started here.
						controller.ActivateNextScreen(robotResourcesView, robotResourcesModel);
					}
					else
					{
						// we remember which arm is the one to use
						var workflow = new CheckNeedlePenetrationWorkflow(controller, screenModel.MachineObject.ToModelObject<PalPlusObjects.MachineObjects.Rack>())
									   	{
									   		RobotArmModel =
									   			robotArmModel
									   	};
						controller.StartWorkflow(workflow);
					}
				}
				else
				{
					// If every arm is calibrated, the failure must be homing, so that message is
					// shown; otherwise calibration is reported, even when homing is missing too.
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
