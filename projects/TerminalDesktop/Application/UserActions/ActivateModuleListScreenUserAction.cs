using System;
using System.Collections.Generic;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Menu action that opens the module list for one description name and one category.
    /// </summary>
    internal class ActivateModuleListScreenUserAction : AbstractUserAction
    {
        private readonly TerminalController controller;
        private readonly string selectedModuleCategory;
        private readonly string selectedDescriptionName;

        /// <summary>
        /// Create a new user action that activates the module list screen. 
        /// </summary>
        /// <param name="controller">The controller to be associated with this user action.</param>
        /// <param name="selectedDescriptionName">Module description name for which the module list screen is to be activated.</param>
        /// <param name="selectedModuleCategory">The module category</param>
        /// <param name="menuPath">The menu path for this user action.</param>
        public ActivateModuleListScreenUserAction(TerminalController controller, string selectedDescriptionName, string selectedModuleCategory, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Modules, menuPath)
        {
            // All three arguments are required, so a null fails at construction and not when the
            // screen opens.
            if (controller == null) { throw new ArgumentNullException("controller"); }

            if (selectedDescriptionName == null) { throw new ArgumentNullException("selectedDescriptionName"); }

            if (selectedModuleCategory == null) { throw new ArgumentNullException("selectedModuleCategory"); }

            this.controller = controller;
            this.selectedModuleCategory = selectedModuleCategory;
            this.selectedDescriptionName = selectedDescriptionName;
        }

        public override void Execute()
        {
            // The category is compared with the localized text of the Tools category. The match
            // must be exact and case-sensitive, so the category has to arrive as resolved display
            // text.
            bool isToolCategory = false;
            // Check for tool category to show tool list screen
            if (ModelTranslations.ResolveText(CoreMachineObjectResources.ResourceManager, "MOCategories", "Tools", null).Equals(selectedModuleCategory))
            {
                isToolCategory = true;
            }
            controller.ActivateNextScreen(new ModuleListScreenView(), new ModuleListScreenModel(selectedDescriptionName, selectedModuleCategory, isToolCategory));
        }
    }
}
