using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Menu action that opens the detail screen for one module. A screen supplied by a registered
    /// extension takes precedence over the default module screen.
    /// </summary>
    internal class ActivateModuleScreenUserAction : AbstractUserAction
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ActivateModuleScreenUserAction).FullName);

        private readonly TerminalController controller;
        private readonly IMachineObjectData data;

        /// <summary>
        /// Create a new user action that activates the module light screen or a custom screen.
        /// </summary>
        /// <param name="controller">The controller to be associated with this user action.</param>
        /// <param name="data">The module data for which the module light screen is to be activated.</param>
        /// <param name="menuPath">The menu path for this user action.</param>
        public ActivateModuleScreenUserAction(TerminalController controller, IEnumerable<string> menuPath, IMachineObjectData data) :
            base(TerminalResources.MenuItem_Select, menuPath)
        {
            if (controller == null) { throw new ArgumentNullException("controller"); }

            if (data == null) { throw new ArgumentNullException("data"); }

            this.controller = controller;
            this.data = data;
        }

        public override void Execute()
        {
            var machineObject = data.GetReference();

            // When several extensions match, only the first is used.
            var customScreenExtension =
                controller.ExtensionRegistry.GetMachineObjectExtensions<Extensions.ITerminalCustomMachineObjectScreen>(machineObject).FirstOrDefault();

            if (customScreenExtension != null)
            {
                logger.Debug("Using custom module detail screen {0} extension for MachineObject {1}.", customScreenExtension, machineObject);

                AbstractScreenView screenView;
                AbstractScreenModel screenModel;

                customScreenExtension.CreateScreen(data, out screenView, out screenModel);

                // If the extension returns a null view or a null model, nothing is activated.
                if (screenView != null && screenModel != null)
                {
                    controller.ActivateNextScreen(screenView, screenModel);
                    // skip default handling of module
                    return;
                }
            }
            else
            {
                // open default screen
                controller.ActivateNextScreen(new ModuleScreenView(), new ModuleScreenModel(data));
            }
        }
    }
}
