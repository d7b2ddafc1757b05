/*
 * Drives a paged teaching workflow for one robot arm around a reference tool, ending on a finish
 * instruction page. UpdatePages builds the pages. On a dual-head robot the right arm gets an extra
 * X-axis reset page in front. NavigateNext steps in before the reference tool page is entered and
 * opens tool dialogs until the expected tool is mounted. StartWorkflowInternal enters maintenance
 * mode, locks the arm, overrules collision avoidance and turns off X-axis limit checks on right
 * arms. CloseWorkflowInternal undoes these steps, restoring the saved limit flag from
 * checkXAxisLimits.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
	public class ReferenceToolWorkflow : TeachingWorkflowBase
	{
		#region Fields

		/// <summary>
		/// Used to format every page title.
		/// </summary>
		private readonly CultureInfo culture = CultureInfo.CurrentCulture;
		private readonly ParkStationModel parkStationModel;
		private readonly IRobotArmModel robotArmModel;
		private readonly IMachineObjectData referenceTool;
		/// <summary>
		/// Set in UpdatePages before any page is built, so each title can show its page number out
		/// of this total.
		/// </summary>
		private int totalPageCount;
		/// <summary>
		/// Holds a right arm's CheckXAxisLimits value saved in StartWorkflowInternal. If start
		/// never reaches that loop, closing sets the flag to true.
		/// </summary>
		private bool checkXAxisLimits = true;

		#endregion

		#region Constructors

		/// <summary>
		/// referenceTool is not null-checked. NavigateNext treats null as accepting whatever tool
		/// is mounted.
		/// </summary>
		public ReferenceToolWorkflow(TerminalController controller, IRobotArmModel robotArmModel, ParkStationModel parkStationModel, IMachineObjectData referenceTool)
			 : base(controller)
		{
			if (robotArmModel == null)
				throw new ArgumentNullException("robotArmModel");
			if (parkStationModel == null)
				throw new ArgumentNullException("parkStationModel");

			this.robotArmModel = robotArmModel;
			this.parkStationModel = parkStationModel;
			this.referenceTool = referenceTool;

			LoweredToMinRetrHeight = false;
		}

		#endregion

		#region Overrides

		protected override void UpdatePages()
		{
			var controller = Controller;
			if (controller == null)
				return;

			if (controller.RobotResources.IsDualHeadRobot)
			{
				// The right arm gets three pages (X-axis reset, reference tool, finish); the left
				// arm gets the two common ones.
				totalPageCount = robotArmModel.IsRightArm ? 3 : 2;
				updatePagesDualHead();
			}
			else
			{
				// Get total page count for all of the pages that are added in this method.
				totalPageCount = 2;
				updatePages();
			}
		}

		private void updatePages()
		{
			var view = new ReferenceToolScreenView();
			// Fine teaching is offered only for the left arm. PageCount + 1 is read before
			// AddPage, so the title carries the number this page is about to take.
			var model = new ReferenceToolScreenModel(this)
			{
				IsFineTeachingAllowed = robotArmModel.IsLeftArm,
				ParkstationModel = parkStationModel,
				RobotArmModel = robotArmModel,
				Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
			};
			AddPage(view, model);

			var screenView = new InstructionScreenViewBase();
			var screenModel = new InstructionScreenModelBase(this, TerminalResources.TitleDescription_TeachWorkflowFinish, TerminalResources.StatusText_ReferenceTool)
			{
				Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
				RobotArmModel = robotArmModel,
			};
			AddPage(screenView, screenModel);
		}

		private void updatePagesDualHead()
		{
			var controller = Controller;

			if (robotArmModel.IsRightArm)
			{
				var screenView = new InstructionScreenViewBase();
				// The info text names the arm whose X axis is reset.
				var screenModel = new ResetXAxisScreenModel(this, TerminalResources.TitleDescription_ResetXAxis, TerminalResources.StatusText_ReferenceTool, string.Format(culture, TerminalResources.InfoText_ResetXAxis, robotArmModel.GetRobotArm().Name))
				{
					Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
					RobotArmModel = robotArmModel,
				};

				AddPage(screenView, screenModel);
			}

			// The common pages are added after the reset page, so reset always comes first for the
			// right arm.
			updatePages();
		}

		public override NavigateAction NavigateNext()
		{
			var controller = Controller;
			// The tool check runs only when the next page is the reference tool page. Every other
			// step goes straight to base navigation.
			if (GetPage(ActivePageIndex + 1) is ReferenceToolScreenModel nextPage)
			{
				IScreenView postToolChangeView = null;
				// The adapter factory exists only when a tool is mounted; otherwise it stays null
				// and the pre-change view is skipped.
				MountUnmountTeachToolAdapterPageFactory factory = robotArmModel.IsToolMounted ? new MountUnmountTeachToolAdapterPageFactory(this, robotArmModel, robotArmModel.MountedTool) : null;

				// A change is needed when no tool is mounted, or a reference tool is given and its
				// ObjectId differs from the mounted one. Example: reference A, mounted B, so the
				// tool is changed.
				if (!robotArmModel.IsToolMounted || (referenceTool != null && referenceTool.ObjectId != robotArmModel.MountedTool.ObjectId))
				{
					// A pre-change adapter view, if the factory supplies one, takes priority and
					// ends this call. The user must navigate again afterwards.
					postToolChangeView = factory?.CreatePreToolChangeView();
					if (postToolChangeView != null)
					{
						IScreenModel postToolChangeScreenModel = factory.CreatePreToolChangeModel();
						controller.ActivateDialogScreen(postToolChangeView, postToolChangeScreenModel);
						return NavigateAction.NoAction;
					}

					// On dual-head robots the park station is used: mount the reference tool if
					// the gripper is empty, or report the wrong tool and unmount it. Single-head
					// robots use the change-tool screen instead.
					if (controller.RobotResources.IsDualHeadRobot)
					{
						if (!robotArmModel.IsToolMounted)
						{
							var view = new MountUnmountToolPageFactory(this, robotArmModel, parkStationModel)
							{
								Title = nextPage.Title,
								Activity = MountUnmountTool.Mount,
								StatusText = TerminalResources.StatusText_ReferenceTool,
								Tool = referenceTool,
							};
							controller.ActivateDialogScreen(view.CreateView(), view.CreateModel());
						}
						else
						{
							ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.ReferenceTool_WrongTool, robotArmModel.GetRobotArm().Name));

							var view = new MountUnmountToolPageFactory(this, robotArmModel, parkStationModel)
							{
								Title = nextPage.Title,
								Activity = MountUnmountTool.Unmount,
								StatusText = TerminalResources.StatusText_ReferenceTool
							};

							controller.ActivateDialogScreen(view.CreateView(), view.CreateModel());
						}
					}
					else
					{
						var screenView = new ChangeToolScreenView();
						var viewModel = new ChangeToolScreenModel(TerminalResources.StatusText_ReferenceTool)
						{
							Title = nextPage.Title,
							TitleDescription = string.Format(TerminalResources.TitleDescription_ReferenceTool, referenceTool?.Name),
							InstructionText = robotArmModel.IsToolMounted ? TerminalResources.InfoText_ChangeTool : TerminalResources.InfoText_PickTool,
							Tool = referenceTool,
							RobotArmModel = robotArmModel,
							NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
							Workflow = this
						};
						controller.ActivateDialogScreen(screenView, viewModel);
					}

					// The active page is kept, so the next NavigateNext call repeats the tool
					// check.
					return NavigateAction.NoAction;
				}

				// The right tool is mounted, so any post-change adapter view is shown before the
				// page is entered.
				if (robotArmModel.IsToolMounted)
				{
					factory = new MountUnmountTeachToolAdapterPageFactory(this, robotArmModel, robotArmModel.MountedTool);
					postToolChangeView = factory.CreatePostToolChangeView();
					if (postToolChangeView != null)
					{
						IScreenModel postToolChangeScreenModel = factory.CreatePostToolChangeModel();
						controller.ActivateDialogScreen(postToolChangeView, postToolChangeScreenModel);
						return NavigateAction.NoAction;
					}
				}
			}
			return base.NavigateNext();
		}

		public override string Name
		{
			get { return "Set Reference Point Workflow"; }
		}

		/// <summary>
		/// Each failure after maintenance mode has started ends it again before returning false, so
		/// a failed start leaves no mode or lock behind.
		/// </summary>
		protected override bool StartWorkflowInternal()
		{
			var controller = Controller;
			if (controller != null)
			{
				if (!controller.StartMaintenanceMode())
				{
					ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
					return false;
				}

				if (!controller.LockRoboterResources(new List<IRobotArmModel> { robotArmModel }.ToArray()))
				{
					controller.EndMaintenanceMode();
					ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
					return false;
				}

				controller.CollisionAvoidanceOverruled = true;

				// Overruling must be done before ToolMount/UnmountHelper.CanExecute: otherwise XAxisOutOfLimits will occur for dual head robots if the robot is near the limit
				foreach (var robOption in controller.RobotArmModels)
				{
					// Every right arm's flag is saved into the same field before being cleared, so
					// with several right arms only the last value is kept.
					if (robOption.IsRightArm)
					{
						checkXAxisLimits = robOption.CheckXAxisLimits;
						robOption.CheckXAxisLimits = false;
					}
					// A session is started only when none is active, so an existing session is
					// reused.
					if (controller.GetAppropriateExecutor(robOption).ActivitySession == null)
						controller.GetAppropriateExecutor(robOption).StartSession(Name);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Ends the session of every arm's executor, including sessions this workflow did not
		/// start. The finally block clears the collision overrule even if ending sessions or
		/// unlocking throws, though unlock and maintenance end are then skipped.
		/// </summary>
		protected override void CloseWorkflowInternal()
		{
			var controller = Controller;
			try
			{
				foreach (IRobotArmModel robOption in Controller.RobotArmModels)
				{
					Controller.GetAppropriateExecutor(robOption).EndSession();

					if (robOption.IsRightArm)
					{
						robOption.CheckXAxisLimits = checkXAxisLimits;
					}
				}

				controller.UnlockRoboterResources();
				controller.EndMaintenanceMode();
			}
			finally
			{
				controller.CollisionAvoidanceOverruled = false;
			}
		}

		#endregion Overrides
	}
}
