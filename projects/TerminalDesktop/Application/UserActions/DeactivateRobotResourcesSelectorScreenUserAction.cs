/*
 * Confirm action on the robot resources selector screen. It returns to the previous screen and
 * then starts the workflow carried in the selector's screen result. It is always executable and
 * does nothing when the view model has no controller.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	/// <summary>
	/// Closes the robot resources selector screen and starts the selected workflow.
	/// </summary>
	internal class DeactivateRobotResourcesSelectorScreenUserAction : AbstractUserAction
	{
		private readonly RobotResourcesSelectorViewModel robotResourcesSelectorViewModel;

		public DeactivateRobotResourcesSelectorScreenUserAction(
			RobotResourcesSelectorViewModel robotResourcesSelectorViewModel,
			IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_RunActivity, menuPath)
		{
			if (robotResourcesSelectorViewModel == null)
				throw new ArgumentNullException("robotResourcesSelectorViewModel");
			this.robotResourcesSelectorViewModel = robotResourcesSelectorViewModel;
		}

		public override bool IsExecutable { get { return true; } }

		public override void Execute()
		{
			var controller = robotResourcesSelectorViewModel.Controller;
			if (controller != null)
			{
				// The previous screen is activated first, so the workflow starts from the screen
				// underneath the selector.
				controller.ActivatePreviousScreen();

				// Precondition: ScreenResult must be a RobotResourcesSelectorResult; otherwise the
				// as-cast yields null and reading ScreenWorkflow throws.
				controller.StartWorkflow((robotResourcesSelectorViewModel.ScreenResult as RobotResourcesSelectorViewModel.RobotResourcesSelectorResult).ScreenWorkflow);
			}
		}
	}
}
