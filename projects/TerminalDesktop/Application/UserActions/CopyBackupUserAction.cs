#region Using Directives

using System;
using System.Collections.Generic;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Represents the start user action for doing copy backup activities on the copy backup screen.
    /// </summary>
    internal class CopyBackupUserAction : AbstractUserAction
    {
        #region Fields

        private readonly CopyBackupScreenModel copyBackupScreenModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyBackupUserAction"/> class.
        /// </summary>
        /// <param name="copyBackupScreenModel">The related copy backup screen.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public CopyBackupUserAction(CopyBackupScreenModel copyBackupScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Start, menuPath)
        {
            // Both IsExecutable and Execute use the model without checking it, so a null model is
            // rejected here.
            if (copyBackupScreenModel == null)
            {
                throw new ArgumentNullException("copyBackupScreenModel");
            }

            this.copyBackupScreenModel = copyBackupScreenModel;
        }

        #endregion

        #region User Action Overrides

        /// <summary>
        /// Gets a value indicating whether the user action can be executed.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the user action can be executed; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsExecutable
        {
            get
            {
                // The action is disabled when no archive is selected and while a copy is running,
                // so a second start cannot begin during a running copy.
                return this.copyBackupScreenModel.SelectedArchive != null && !this.copyBackupScreenModel.IsCopyingRunning;
            }
        }

        /// <summary>
        /// Executes the user action.
        /// </summary>
        public override void Execute()
        {
            // Execute does not repeat the checks above. The screen model performs the copy for the
            // selected archive.
            this.copyBackupScreenModel.CopyBackup();
        }

        #endregion
    }
}
