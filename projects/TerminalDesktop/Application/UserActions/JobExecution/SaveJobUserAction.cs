namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
	#region Using Directives

    using System;
    using System.Collections.Generic;

	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.LocalTerminal.Application.Main;
	using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
	using Telbezo.Palplus.LocalTerminal.UIFramework;
	using Telbezo.Palplus.Resources;

	using NLog;

	#endregion

	/// <summary>
	/// Becomes the user action model to save an edited job
	/// </summary>
	internal class SaveJobUserAction : AbstractUserAction
	{
		#region Static fields and constants

		/// <summary>
		/// The logger.
		/// </summary>
		private static readonly Logger logger =
			LogManager.GetLogger(typeof(SaveJobUserAction).FullName);

		#endregion

		#region Fields

        /// <summary>
        /// The job parameter screen
        /// </summary>
		private readonly JobParameterScreenModel jobParameterScreenModel;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SaveJobUserAction"/> class.
		/// </summary>
		/// <param name="jobParameterScreenModel">
		/// The job parameter screen
		/// </param>
		/// <param name="menuPath">
		/// The menu path
		/// </param>
		public SaveJobUserAction(JobParameterScreenModel jobParameterScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_DeleteModule, menuPath)
		{
			if (jobParameterScreenModel == null)
			{
				throw new ArgumentNullException("jobParameterScreenModel");
			}

			this.jobParameterScreenModel = jobParameterScreenModel;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the text.
		/// </summary>
		public override string Text
		{
			get
			{
				// The menu always shows the fixed Save label.
				return TerminalResources.MenuItem_Save;
			}
		}

		/// <summary>
		/// Gets a value indicating whether IsExecutable.
		/// </summary>
		public override bool IsExecutable
		{
			get
			{
				// Saving is blocked while a parameter is still being edited, so an unfinished
				// entry must be closed first.
				return !this.jobParameterScreenModel.IsInEditMode;
			}
		}

		/// <summary>
		/// Determines whether the given role has permission.
		/// </summary>
		public override bool HasPermission(AccessLevels role)
		{
			// Every access level may use this action.
			return true;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Executes this object.
		/// </summary>
		public override void Execute()
		{
			// The save must come before the back navigation so the edits are stored before the
			// screen is left. If saving throws, the back navigation is skipped and the user stays
			// on the screen.
			this.jobParameterScreenModel.SaveChangedJob();
			this.jobParameterScreenModel.HandleBackButtonPressed();
		}

		#endregion
	}
}
