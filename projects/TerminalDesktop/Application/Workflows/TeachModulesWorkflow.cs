/*
 * Teaches a set of modules with the arm handed in through the RobotArmModel setter. It builds one
 * page per teach point of each module for that arm's head, plus a finish page. The setter must run
 * before UpdatePages and StartWorkflowInternal, since both dereference robotArmModel.
 * StartWorkflowInternal picks the tool used for teaching and then enters maintenance mode and
 * locks the arm. UpdatePages fills teachPoints, keyed by module reference id, which pages read
 * back through GetTeachPoints. NavigateNext only lets the user enter a module teach page when a
 * calibrated tool is mounted.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
	public class TeachModulesWorkflow : TeachingWorkflowBase, IAssignRobotResource
	{
		#region Fields

		/// <summary>
		/// Names of tool parameters holding the reference point id a tool belongs to, one per head.
		/// </summary>
		private const string ReferencePointIdLeftHead = "ReferencePointIdLeftHead";
		private const string ReferencePointIdRightHead = "ReferencePointIdRightHead";

		private readonly CultureInfo culture = CultureInfo.CurrentCulture;

		private readonly ParkStationModel parkStationModel;
		private readonly IEnumerable<IMachineObjectData> modules;
		/// <summary>
		/// Maps a module's reference ObjectId to its teach point vectors, keyed by teach point
		/// index.
		/// </summary>
		private readonly Dictionary<Guid, IDictionary<TeachPoints, Vector>> teachPoints;
		private int totalPageCount;

		/// <summary>
		/// Chosen in StartWorkflowInternal and offered as the tool on the change-tool screen.
		/// </summary>
		private IMachineObjectData tool;
		private IRobotArmModel robotArmModel;

		#endregion

		#region Constructors

		public TeachModulesWorkflow(TerminalController controller, IEnumerable<IMachineObjectData> modules)
			: base(controller)
		{
			if (controller == null)
				throw new ArgumentNullException("controller");
			if (modules == null)
				throw new ArgumentNullException("modules");

			parkStationModel = controller.ParkStationModel;
			// The input is copied and sorted by category, then name. OrderBy is deferred, so each
			// enumeration of this.modules sorts again.
			this.modules = modules.ToList().OrderBy(m => m.MachineObjectDescription.Category).ThenBy(m => m.Name);

			// The module count is only a capacity hint.
			teachPoints = new Dictionary<Guid, IDictionary<TeachPoints, Vector>>(this.modules.Count());

			LoweredToMinRetrHeight = false;
		}

		#endregion

		#region Public

		/// <summary>
		/// Throws KeyNotFoundException for a module whose reference id UpdatePages did not add.
		/// </summary>
		internal IDictionary<TeachPoints, Vector> GetTeachPoints(IMachineObjectData module)
		{
			if (module == null)
				throw new ArgumentNullException("module");

			return teachPoints[module.GetReference().ObjectId];
		}

		#endregion

		#region IAssignRobotResource

		public IRobotArmModel RobotArmModel
		{
			set
			{
				robotArmModel = value;
			}
		}

		public override NavigateAction NavigateNext()
		{
			var controller = Controller;
			if (GetPage(ActivePageIndex + 1) is ModuleTeachScreenModel nextPage)
			{
				// Checked on every step onto a module teach page. A missing or uncalibrated tool
				// blocks entry and opens a tool dialog instead.
				if (!robotArmModel.IsToolMounted || !robotArmModel.IsMountedToolCalibrated)
				{
					// RTC arms use the change-tool screen. Other arms go through the park station:
					// mount when empty, or unmount an uncalibrated tool.
					if (robotArmModel is RobotArmRtcModel)
					{
						var screenView = new ChangeToolScreenView();
						var viewModel = new ChangeToolScreenModel(TerminalResources.StatusText_TeachModules)
						{
							Title = nextPage.Title,
							TitleDescription = string.Format(TerminalResources.TitleDescription_TeachModule, nextPage.TeachModule.Name),
							InstructionText = robotArmModel.IsToolMounted ? TerminalResources.InfoText_ChangeTool : TerminalResources.InfoText_PickTool,
							Tool = tool,
							RobotArmModel = robotArmModel,
							NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
							Workflow = this
						};
						controller.ActivateDialogScreen(screenView, viewModel);
					}
					else
					{
						if (!robotArmModel.IsToolMounted)
						{
							var view = new MountUnmountToolPageFactory(this, robotArmModel, parkStationModel)
							{
								Title = nextPage.Title,
								Activity = MountUnmountTool.Mount,
								StatusText = nextPage.StatusText,
							};
							controller.ActivateDialogScreen(view.CreateView(), view.CreateModel());
						}
						else
						{
							var view = new MountUnmountToolPageFactory(this, robotArmModel, parkStationModel)
							{
								Title = nextPage.Title,
								Activity = MountUnmountTool.Unmount,
								StatusText = nextPage.StatusText
							};

							controller.ActivateDialogScreen(view.CreateView(), view.CreateModel());
						}
					}

					return NavigateAction.NoAction;
				}

				// A calibrated tool is mounted here. Any post-change adapter view is shown before
				// the page is entered.
				if (robotArmModel.IsToolMounted)
				{
					var factory = new MountUnmountTeachToolAdapterPageFactory(this, robotArmModel, robotArmModel.MountedTool);
					IScreenView postToolChangeView = factory.CreatePostToolChangeView();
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

		#endregion

		#region Overrides

		public override string Name
		{
			get { return "Teach Module(s) Workflow"; }
		}

		/// <summary>
		/// Returns the module of the next page, or null when that page is not a module teach page,
		/// such as the finish page.
		/// </summary>
		public override IMachineObjectData GetNextWorkflowMachineObject()
		{
			if (!(GetPage(ActivePageIndex + 1) is ModuleTeachScreenModel nextPage))
			{
				return null;
			}
			else
			{
				return nextPage.TeachModule;
			}
		}

		public override IMachineObjectData GetPreviousWorkflowMachineObject()
		{
			if (!(GetPage(ActivePageIndex - 1) is ModuleTeachScreenModel previousPage))
			{
				return null;
			}
			else
			{
				return previousPage.TeachModule;
			}
		}

		protected override void UpdatePages()
		{
			// The park station is reloaded first so the pages see its current state.
			parkStationModel.Reload();
			int intermediateTeachPointCount = 0;
			// totalPageCount below adds one for the finish page to the count this call reports.
			var modules = GetModulesIncludingChildrenWithOwnPosition(this.modules, robotArmModel.IsLeftArm, out intermediateTeachPointCount).ToList();
			// Get total page count for all of the pages that are added in this method.
			totalPageCount = 1 + intermediateTeachPointCount;

			foreach (var module in modules)
			{
				var id = module.GetReference().ObjectId;
				// Each reference id may be added once; a repeated id makes Add throw
				// ArgumentException.
				teachPoints.Add(id, new Dictionary<TeachPoints, Vector>());
				int index = 0;
				// Points come from the head matching the arm side. The index restarts at 0 for
				// each module and is cast to TeachPoints, so a module's first vector maps to
				// (TeachPoints)0 and the second to (TeachPoints)1.
				foreach (Vector teachPoint in module.GetTeachPoints(robotArmModel.IsLeftArm ? RobotResources.HeadLeft : RobotResources.HeadRight))
				{
					var key = (TeachPoints)index;
					var page1 = new ModuleTeachScreenView();
					var model = new ModuleTeachScreenModel(this, module)
					{
						RobotArmModel = robotArmModel,
						ParkstationModel = parkStationModel,
						Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
						SelectedTeachPoint = key,
					};
					AddPage(page1, model);

					teachPoints[id].Add(key, teachPoint);
					index++;
				}
			}

			// With modules, the finish page gets the last module and the index of its last teach
			// point: three points give index 2. With no modules, a plain instruction page is used.
			var lastModule = modules.LastOrDefault();
			if (lastModule != null)
			{
				var screenView = new InstructionScreenViewBase();
				var screenModel = new ModuleTeachInstructionScreenModel(this, TerminalResources.StatusText_TeachModules, TerminalResources.TitleDescription_TeachWorkflowFinish, lastModule, lastModule.GetTeachPoints(robotArmModel.IsLeftArm ? RobotResources.HeadLeft : RobotResources.HeadRight).Count() - 1)
				{
					Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
					RobotArmModel = robotArmModel,
				};
				AddPage(screenView, screenModel);
			}
			else
			{
				var screenView = new InstructionScreenViewBase();
				var screenModel = new InstructionScreenModelBase(this, TerminalResources.TitleDescription_TeachWorkflowFinish, TerminalResources.StatusText_TeachModules)
				{
					Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalPageCount),
					RobotArmModel = robotArmModel,
				};
				AddPage(screenView, screenModel);
			}
		}

		protected override bool StartWorkflowInternal()
		{
			var controller = Controller;
			if (controller == null)
			{
				return false;
			}

			// Zero means no reference point was found on the mounted tool.
			int referencePointId = 0;
			// For arms other than LSI and DSI, the mounted tool is kept only when its head's
			// reference point parameter matches the arm's ReferencePointId.
			if (robotArmModel.IsToolMounted && !(robotArmModel is RobotArmLsiModel || robotArmModel is RobotArmDsiModel))
			{
				var referencePoint = robotArmModel.MountedTool.GetParameter(robotArmModel.IsLeftArm ? ReferencePointIdLeftHead : ReferencePointIdRightHead);
				if (referencePoint != null)
				{
					referencePointId = (int)referencePoint.Value;
				}
			}

			if (referencePointId != 0 && robotArmModel.ReferencePointId == referencePointId)
			{
				tool = robotArmModel.MountedTool;
			}

			if (robotArmModel.IsToolMounted)
			{
				// LSI and DSI arms take the mounted tool without the reference point check.
				if (robotArmModel is RobotArmLsiModel || robotArmModel is RobotArmDsiModel)
				{
					tool = robotArmModel.MountedTool;
				}
			}

			// A missing or uncalibrated tool overrides the choices above with the park station's
			// calibrated tool for the arm's reference point.
			if (!robotArmModel.IsToolMounted || !robotArmModel.IsMountedToolCalibrated)
			{
				tool = parkStationModel.GetCalibratedTool(robotArmModel.ReferencePointId);
			}

			// This check comes before maintenance mode and locking, so failing here leaves nothing
			// to undo.
			if (tool == null)
			{
				ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoCalibratedTools));
				return false;
			}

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

			// Unlike ReferenceToolWorkflow, a session is started here even if one is already
			// active.
			controller.GetAppropriateExecutor(robotArmModel).StartSession(Name);

			return true;
		}

		/// <summary>
		/// Undoes the start steps in reverse order: session, lock, then maintenance mode.
		/// </summary>
		protected override void CloseWorkflowInternal()
		{
			Controller.GetAppropriateExecutor(robotArmModel).EndSession();
			Controller.UnlockRoboterResources();
			Controller.EndMaintenanceMode();
		}

		#endregion Overrides
	}
}
