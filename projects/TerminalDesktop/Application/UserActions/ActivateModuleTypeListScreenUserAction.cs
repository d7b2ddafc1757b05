/*
 * Menu action, bound to a module list screen, that opens a dialog listing the module types of one
 * category so that a new module can be added. Its label, permission, availability and enabled
 * state all come from the list screen model and its controller. It does nothing, and stays hidden,
 * when that model has no controller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	internal class ActivateModuleTypeListScreenUserAction : AbstractUserAction
	{
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.UserActions.ActivateModuleTypeListScreenUserAction");

        /// <summary>
        /// Provides the controller and the change-configuration check. The constructor rejects
        /// null.
        /// </summary>
        private readonly ModuleListScreenModel moduleListScreenModel;
        /// <summary>
        /// Category key. It is used both to build the menu label and to create the type list dialog
        /// model.
        /// </summary>
        private readonly string selectedModuleCategory;

        /// <summary>
        /// Create a new user action that activates the module type list screen.
        /// </summary>
        /// <param name="moduleListScreenModel">The module list screen model that corresponds to this user action.</param>
        /// <param name="selectedModuleCategory">The category of the type list screen that is to be created.</param>
        /// <param name="menuPath">The menu path for this user action.</param>
        public ActivateModuleTypeListScreenUserAction(ModuleListScreenModel moduleListScreenModel, string selectedModuleCategory, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_AddModule, menuPath)
        {
            if (moduleListScreenModel == null) { throw new ArgumentNullException("moduleListScreenModel"); }

            if (selectedModuleCategory == null) { throw new ArgumentNullException("selectedModuleCategory"); }

            this.moduleListScreenModel = moduleListScreenModel;
            this.selectedModuleCategory = selectedModuleCategory;
        }

        public override string Text
        {
            get
            {
                // Resolves the category through the MOCategories resource and falls back to the
                // raw key when the lookup returns null. It then passes the result through
                // RemovePluralEnding and inserts it into the new-module label format.
                return string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_NewModule,
                    FormattingHelper.RemovePluralEnding(ModelTranslations.ResolveText(CoreMachineObjectResources.ResourceManager, "MOCategories", selectedModuleCategory, null) ?? selectedModuleCategory));
            }
        }

        /// <summary>
        /// Grants permission to any role carrying the ChangeConfig bit.
        /// </summary>
        public override bool HasPermission(Base.AccessLevels role)
        {
            return ((role & Base.AccessLevels.ChangeConfig) > 0);
        }

        public override bool IsAvailable
        {
            get
            {
                // The screen model's controller may be null. The entry is then hidden instead of
                // dereferencing null.
                var controller = moduleListScreenModel.Controller;
                if (controller == null)
                {
                    return false;
                }
                return HasPermission(controller.UserRole);
            }
        }

        public override bool IsExecutable
        {
            get
            {
                // The enabled state comes entirely from the list screen model.
                return moduleListScreenModel.CanChangeConfiguration();
            }
        }

        public override void Execute()
        {
            var controller = moduleListScreenModel.Controller;
            if (controller == null)
            {
                return;
            }
            // Uses ActivateDialogScreen with a fresh view and a fresh model for the selected
            // category.
            controller.ActivateDialogScreen(new ModuleTypeListScreenView(), new ModuleTypeListScreenModel(selectedModuleCategory));
        }
    }
}
