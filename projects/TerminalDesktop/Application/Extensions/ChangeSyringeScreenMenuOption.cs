using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    /// <summary>
    /// Offers a syringe change on every module screen of the listed targets. The tool's state is
    /// not checked.
    /// </summary>
    public class ChangeSyringeScreenMenuOption : ITerminalOptionsMenuExtension
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeSyringeScreenMenuOption).FullName);

        /// <summary>
        /// Gets the set of machine objects this extension targets.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                // Robot arms are matched by description name. Tools are matched by capability.
                yield return MachineObjectReference.FromDescription("RobotArmLsiDescription");
                yield return MachineObjectReference.FromDescription("RobotArmRsiDescription");
                yield return MachineObjectReference.FromDescription("RobotArmDsiGantryDescription");
                yield return MachineObjectReference.FromCapability("IToolGas");
                yield return MachineObjectReference.FromCapability("IToolFluid");
                yield return MachineObjectReference.FromCapability("IToolFiber");
            }
        }

        /// <summary>
        /// Gets a user action appropriate for the machine object and screen model or <c>null</c> if no command is available for the
        /// machine object and screen model combination.
        /// </summary>
        /// <param name="machineObjectReference">Reference to the machine object.</param>
        /// <param name="screenModel">The screen model.</param>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            // Only checked for null. Any targeted machine object gets the option.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }
            var moduleScreenModel = screenModel as ModuleScreenModel;
            if (moduleScreenModel != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension ChangeSyringeScreenMenuOption to module screen for {0}.", moduleScreenModel.MachineObject.Name);
                return new ChangeSyringeUserAction(moduleScreenModel, new string[] { });
            }

            // Screens other than module screens get no option, and nothing is logged.
            return null;
        }
    }
}
