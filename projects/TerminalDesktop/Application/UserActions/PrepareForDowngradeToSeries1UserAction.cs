using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Start action on the series 1 downgrade screen. All work is delegated to the screen model.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PrepareForDowngradeToSeries1UserAction : AbstractUserAction
    {
        private readonly PrepareForDowngradeToSeries1ScreenModel prepareForDowngradeToSeries1ScreenModel;

        /// <summary>
        /// UserAction for starting the preparation of the downgrade to series 1.
        /// </summary>
        /// <param name="prepareForDowngradeToSeries1ScreenModel">The prepare for downgrade to series1 screen model.</param>
        /// <param name="menuPath">The menu path.</param>
        /// <exception cref="System.ArgumentNullException">prepareForDowngradeToSeries1ScreenModel</exception>
        public PrepareForDowngradeToSeries1UserAction(PrepareForDowngradeToSeries1ScreenModel prepareForDowngradeToSeries1ScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Start, menuPath)
        {
            if (prepareForDowngradeToSeries1ScreenModel == null) throw new ArgumentNullException("prepareForDowngradeToSeries1ScreenModel");
            this.prepareForDowngradeToSeries1ScreenModel = prepareForDowngradeToSeries1ScreenModel;
        }

        #region implement IUserAction

        /// <summary>
        /// Returns true if the action is executable in the current context.
        /// </summary>
        /// <value>Executability</value>
        public override bool IsExecutable
        {
            get
            {
                // Blocks a second start while a downgrade is running. No permission or machine
                // state check is made here.
                return !this.prepareForDowngradeToSeries1ScreenModel.IsDowngradeRunning;
            }
        }

        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {
            // The same model's IsDowngradeRunning flag is what gates another start.
            this.prepareForDowngradeToSeries1ScreenModel.Downgrade();
        }

        #endregion
    }
}
