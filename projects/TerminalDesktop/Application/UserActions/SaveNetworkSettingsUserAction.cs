namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	using System;
	using System.Collections.Generic;

	using Telbezo.Palplus.LocalTerminal.Application.Screens;
	using Telbezo.Palplus.LocalTerminal.UIFramework;
	using Telbezo.Palplus.Resources;

	/// <summary>
	/// A force action to save the current settings of the network setup screen.
	/// </summary>
	internal class SaveNetworkSettingsUserAction : AbstractUserAction
	{
		#region Fields

		private readonly SetupNetworkScreenModel setupNetwerkScreenModel;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SaveNetworkSettingsUserAction"/> class.
		/// </summary>
		/// <param name="setupNetwerkScreenModel">The setup network screen model.</param>
		/// <param name="menuPath">The menu path.</param>
		/// <exception cref="System.ArgumentNullException">
		/// The setup network screen model is null.
		/// </exception>
		public SaveNetworkSettingsUserAction(
			SetupNetworkScreenModel setupNetwerkScreenModel,
			IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_Ok, menuPath)
		{
			// Checked here so a missing model fails at construction rather than on the first
			// IsExecutable or Execute call.
			if (setupNetwerkScreenModel == null)
			{
				throw new ArgumentNullException("setupNetwerkScreenModel");
			}

			this.setupNetwerkScreenModel = setupNetwerkScreenModel;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether this <see cref="SaveNetworkSettingsUserAction"/> is executable.
		/// </summary>
		/// <value>
		///   <c>true</c> if this <see cref="SaveNetworkSettingsUserAction"/> is executable; otherwise, <c>false</c>.
		/// </value>
		public override bool IsExecutable
		{
			get
			{
				// Saving is offered only while the screen is editable but not mid-edit, so a
				// half-typed value is never saved.
				return setupNetwerkScreenModel.CanBeEdited && !setupNetwerkScreenModel.IsInEditMode;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Executes the user action.
		/// </summary>
		public override void Execute()
		{
			// All saving is left to the screen model; this action only decides when the menu item
			// can run.
			this.setupNetwerkScreenModel.SaveNetworkSettings();
		}

		#endregion
	}
}
