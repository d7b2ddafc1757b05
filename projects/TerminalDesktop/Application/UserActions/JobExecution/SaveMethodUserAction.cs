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
	/// Becomes the user action model to save an edited method
	/// </summary>
    internal class SaveMethodUserAction : AbstractUserAction
	{
		#region Static fields and constants

		/// <summary>
		/// The logger.
		/// </summary>
		private static readonly Logger logger =
			LogManager.GetLogger(typeof(SaveMethodUserAction).FullName);

		#endregion

		#region Fields

		/// <summary>
		/// The method parameter screen
		/// </summary>
        private readonly MethodParameterScreenModel methodParameterScreenModel;

		#endregion

		#region Constructors and Destructors

		/// <summary>
        /// Initializes a new instance of the <see cref="SaveMethodUserAction"/> class.
		/// </summary>
		/// <param name="methodParameterScreenModel">
		/// The method parameter screen
		/// </param>
		/// <param name="menuPath">
		/// The menu path
		/// </param>
        public SaveMethodUserAction(MethodParameterScreenModel methodParameterScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_DeleteModule, menuPath)
		{
			if (methodParameterScreenModel == null)
			{
				throw new ArgumentNullException("methodParameterScreenModel");
			}

            this.methodParameterScreenModel = methodParameterScreenModel;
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
            this.methodParameterScreenModel.SaveChangedMethod();
            this.methodParameterScreenModel.HandleBackButtonPressed();
		}

		#endregion
	}
}
