/*
 * Runs a one-page teaching workflow for the eject position of a robot arm. The arm is assigned
 * through the write-only RobotArmModel property before use. With an arm, the page is the position
 * teach screen; without one, it is a finish page. Starting enters maintenance mode, locks the arm,
 * applies the collision-avoidance override for commissioning and opens an executor session, and
 * closing undoes these steps.
 */
using System.Globalization;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
	public class TeachEjectPositionWorkflow : TeachingWorkflowBase, IAssignRobotResource
	{
		private IRobotArmModel robotArmModel;
		private bool isCommissioningTask;
		private readonly CultureInfo culture = CultureInfo.CurrentCulture;

		public TeachEjectPositionWorkflow(TerminalController controller) : base(controller)
		{
			LoweredToMinRetrHeight = false;
		}

		public IRobotArmModel RobotArmModel
		{
			set { robotArmModel = value; }
		}

        public bool IsCommissioningTask
		{
			get { return isCommissioningTask; }
			set { isCommissioningTask = value; }
		}

		protected override void UpdatePages()
		{
			// With no arm assigned, a single finish page is shown instead of the teach page.
			if (robotArmModel != null)
			{
				var teachView = new TeachRobotPositionScreenView();
				var teachModel = new TeachRobotPositionScreenModel(this, robotArmModel, TeachRobotPositionScreenModel.TeachPositions.EjectPosition)
				{
					Title = string.Format(culture, TerminalResources.Title_WorkflowPage, 1, 1),
					TitleDescription = TerminalResources.TitleDescription_TeachExchangePosition
				};
				AddPage(teachView, teachModel);
				return;
			}
			// Set terminal to ok status.
			var exchangeCompletedView = new InstructionScreenViewBase();
			var exchangeCompletedModel = new InstructionScreenModelBase(this, TerminalResources.TitleDescription_TeachWorkflowFinish, TerminalResources.StatusText_TeachModules)
			{
				Title = string.Format(culture, TerminalResources.Title_WorkflowPage, 1, 1),
				RobotArmModel = null
			};
			AddPage(exchangeCompletedView, exchangeCompletedModel);
		}

		public override string Name
		{
			get { return "Teach Eject Position Workflow"; }
		}

		protected override bool StartWorkflowInternal()
		{
			TerminalController controller = Controller;
			if (controller == null)
			{
				return false;
			}

			if (!controller.StartMaintenanceMode())
			{
				ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
					ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
				return false;
			}
			// If the arm cannot be locked, the maintenance mode already entered is ended again
			// before the busy message. A failed start therefore leaves no mode active.
			if (!controller.LockRoboterResources(new[] { robotArmModel }))
			{
				controller.EndMaintenanceMode();
				ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
					ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
				return false;
			}

			// Collision avoidance is overruled only for commissioning tasks, and it stays that way
			// for the whole session.
			controller.CollisionAvoidanceOverruled = isCommissioningTask;
			controller.GetAppropriateExecutor(robotArmModel).StartSession(Name);
			return true;
		}

		protected override void CloseWorkflowInternal()
		{
			TerminalController controller = Controller;
            try
            {
                controller.GetAppropriateExecutor(robotArmModel).EndSession();
                controller.UnlockRoboterResources();
                controller.EndMaintenanceMode();
            }
			finally
			{
				// Runs even if ending the session, unlocking or ending maintenance mode throws, so
				// a failing step does not leave the override on after close.
				controller.CollisionAvoidanceOverruled = false;
			}
		}
	}
}
