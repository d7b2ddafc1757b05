/*
 * Menu action that lets administrator or service users teach the module shown on a module screen
 * with a robot arm. Execute refreshes the arms and the screen model, then runs a chain of checks:
 * the rack parameters must be set, every arm must be calibrated and homed, and a tool must be
 * mounted or stored in the park station. Only then does it start a TeachModulesWorkflow for a
 * resolved arm, or open an arm selector carrying that workflow. Each failed check ends with an
 * error dialog and nothing is started.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	internal class TeachModuleUserAction : AbstractUserAction
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof (TeachModuleUserAction).FullName);

		public TeachModuleUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_TeachModule, menuPath)
		{
			if (screenModel == null)
			{
				throw new ArgumentNullException("screenModel");
			}
			// Construction fails early when the module or its single-arm teach points are missing,
			// so Execute can use the machine object without null checks.
			if (screenModel.MachineObject == null)
			{
				throw new ArgumentException(AbstractUserAction.TARGET);
			}
			if (screenModel.MachineObject.GetTeachPoints(RobotResources.SingleArm) == null)
			{
				throw new ArgumentException("teachPoints");
			}

			this.screenModel = screenModel;
		}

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
				// Besides an idle machine, a left arm and no edit in progress, the module must be
				// teachable and no utility activity may be running.
				return controller != null && (this.screenModel.IsTeachable
					&& this.screenModel.IsMachineIdle()
					&& controller.RobotResources.HasLeftRobotArm
					&& !this.screenModel.IsUtilityActivityRunning
					&& !this.screenModel.IsInEditMode);
			}
		}

		public override bool HasPermission(AccessLevels role)
		{
			// True if the role flags contain administrator or service level.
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

			if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
			{
				IRobotArmModel robotArmModel;
				// A failed lookup only logs; a null robotArmModel later leads to the arm selector.
				if (!this.TryGetRobotArmModel(out robotArmModel))
				{
					// it was clicked on the menu, but we didn't remember which arm was active
					logger.Info(
						CultureInfo.InvariantCulture,
						"Class '{0}': Couldn't resolve robot-arm!",
						this.GetType().Name);
				}

				// get the current information of the drives
				foreach (var arm in controller.RobotArmModels)
				{
					arm.Reload();
					arm.RetrieveCalibrationAndHomingFlags();
				}

				// set current information of the screen model
				this.screenModel.Reload(true);

				// check if the selected module was configured correctly before teaching
				var module = this.screenModel.MachineObject;
				if (!this.IsRackConfigured(module))
				{
					ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageConfigureAllParamsBeforeTeaching));
					return;
				}

				if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
				{
					var parkStation = controller.ParkStationModel;
					// Teaching needs a tool, so this fails only when no arm has one mounted and
					// the park station holds none.
					if (!controller.RobotArmModels.Any(arm => arm.IsToolMounted) && !parkStation.GetTools().Any())
					{
						string message = ModelTranslations.FormatMessage(MessagesKeys.MessageNoTool);
						ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
						return;
					}

					if (robotArmModel == null)
					{
						// choose robot resource to use
						var robotResourcesView = new RobotResourcesSelectorView();
						var robotResourcesModel =
							new RobotResourcesSelectorViewModel(
								new TeachModulesWorkflow(controller, new IMachineObjectData[] { this.screenModel.MachineObject }))
									{
										SelectorItems =
											new[]
												{
													controller.RobotResources.LeftRobotArm,
													controller.RobotResources.RightRobotArm
												},
										DefaultSelection = 0
									};

						// The left arm is preselected; the workflow for this single module is
						// handed to the selector model.
						controller.ActivateNextScreen(robotResourcesView, robotResourcesModel);
					}
					else
					{
						// we remember which arm is the one to use
						var workflow = new TeachModulesWorkflow(controller, new IMachineObjectData[] { this.screenModel.MachineObject })
									   	{
									   		RobotArmModel =
									   			robotArmModel
									   	};
						controller.StartWorkflow(workflow);
					}
				}
				else
				{
					// If all arms are calibrated, the missing step is homing; otherwise the
					// calibration message is shown.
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

		/// <summary>
		/// Only modules with the IRack capability are checked, and every other module counts as
		/// configured. RackType is required only when the module defines that parameter, while
		/// RackItemType must always have a value. For example, an IRack module without a RackType
		/// parameter but with RackItemType set passes.
		/// </summary>
		private bool IsRackConfigured(IMachineObjectData teachModule)
		{
			if (teachModule.MachineObjectDescription.HasCapability("IRack"))
			{
				// check if the module has a rack type
				if (teachModule.Parameters.Any(p => p.Name.Equals("RackType")) && teachModule.GetParameter("RackType").Value == null)
				{
					return false;
				}

				// check if the module has an item type
				if (teachModule.GetParameter("RackItemType").Value == null)
				{
					return false;
				}
			}

			return true;
		}
	}
}
