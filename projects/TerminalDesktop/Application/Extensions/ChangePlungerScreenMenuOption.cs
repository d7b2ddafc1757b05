/*
 * Offers a change-plunger action in the options menu of a module screen whose machine object is an
 * IToolWithSmartInterface with a SmartSyringeDescription child. It uses the same checks as the
 * change-needle option, but as nested ifs, and it has no needle-exchangeability test. A
 * smart-syringe tool therefore gets this action whether or not its needle can be exchanged. Log
 * messages pass the machine object name as an NLog format argument, not through string.Format.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    public class ChangePlungerScreenMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// One logger per type, named by the full type name and shared by all instances.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangePlungerScreenMenuOption).FullName);

        /// <summary>
        /// Gets the set of machine objects this extension targets.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromCapability("IToolWithSmartInterface");
            }
        }

        /// <summary>
        /// Gets a user action appropriate for the machine object and screen model or <c>null</c> if none is available for the
        /// machine object and screen model combination.
        /// </summary>
        /// <param name="machineObjectReference">Reference to the machine object.</param>
        /// <param name="screenModel">The screen model.</param>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            // Null arguments throw; any other failed check returns null.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            var moduleScreenModel = screenModel as ModuleScreenModel;
            // The nesting is ordered: screen type, then interface conversion, then children, each
            // with its own exit below.
            if (moduleScreenModel != null)
            {
                var toolWithSmartInterface = moduleScreenModel.MachineObject.ToModelObject<IToolWithSmartInterface>();
                if (toolWithSmartInterface != null)
                {
                    // Succeeds as soon as any child has exactly the description name
                    // SmartSyringeDescription.
                    if (toolWithSmartInterface.Children.Any(child => child.DescriptionName.Equals("SmartSyringeDescription")))
                    {
                        logger.Debug(CultureInfo.InvariantCulture, "Adding an extension ChangePlungerScreenMenuOption to module screen for {0}.", moduleScreenModel.MachineObject.Name);
                        // The action is built with an empty string array as its second argument.
                        return new ChangePlungerUserAction(moduleScreenModel, new string[] { });
                    }

                    // The tool is an IToolWithSmartInterface but has no smart-syringe child.
                    logger.Info(CultureInfo.InvariantCulture, "{0} doesn't support smart-syringes. No menu option extension is added.", moduleScreenModel.MachineObject.Name);
                    return null;
                }

                // The conversion returned null, which is logged as a warning.
                logger.Warn(CultureInfo.InvariantCulture, "MachineObject is not an 'IToolWithSmartInterface'. No menu option extension is added.");
                return null;
            }

            // Non-module screens return null without logging.
            return null;
        }
    }
}
