/*
 * Offers a change-needle action in the options menu of a module screen whose machine object has
 * the IToolWithSmartInterface capability. GetUserAction rejects null arguments and then runs a
 * chain of early returns. The screen must be a ModuleScreenModel, the machine object must convert
 * to IToolWithSmartInterface, its needle must be exchangeable, and at least one child must carry
 * the description name SmartSyringeDescription. Returning null means no menu entry is added.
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
    public class ChangeNeedleScreenMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// One logger per type, named by the full type name and shared by all instances.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeNeedleScreenMenuOption).FullName);

        /// <summary>
        /// Gets the set of machine objects this extension targets.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                // One target, matched by capability rather than by a specific description name.
                yield return MachineObjectReference.FromCapability("IToolWithSmartInterface");
            }
        }

        /// <summary>
        /// Gets a user action appropriate for the machine object and screen model or <c>null</c> if no command is available for the
        /// machine object and screen model combination.
        /// </summary>
        /// <param name="machineObjectReference">Reference to the machine object.</param>
        /// <param name="screenModel">The screen.</param>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            // Null arguments throw instead of returning null, so callers must always pass both.
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // Any screen other than a module screen gets no action, and this rejection is not
            // logged.
            var moduleScreenModel = screenModel as ModuleScreenModel;
            if (moduleScreenModel == null)
            {
                return null;
            }

            // A null result is taken to mean the object is not an IToolWithSmartInterface. It is
            // logged as a warning, while the later rejections log at Info level.
            var toolWithSmartInterface = moduleScreenModel.MachineObject.ToModelObject<IToolWithSmartInterface>();
            if (toolWithSmartInterface == null)
            {
                logger.Warn(CultureInfo.InvariantCulture, string.Format("MachineObject is not an {0}. No menu option extension is added.", "IToolWithSmartInterface"));
                return null;
            }

            // This check comes before the children scan, so a tool with a fixed needle is rejected
            // without looking at its children.
            if (toolWithSmartInterface.IsNeedleExchangeable.Value == false)
            {
                logger.Info(CultureInfo.InvariantCulture, "Needle not exchangeable. No menu option extension is added.");
                return null;
            }

            var name = moduleScreenModel.MachineObject.Name;

            // Any stops at the first matching child. A tool with no children fails this test and
            // is rejected.
            if (toolWithSmartInterface.Children.Any(child => child.DescriptionName.Equals("SmartSyringeDescription")) == false)
            {
                logger.Info(CultureInfo.InvariantCulture, string.Format("{0} doesn't support smart-syringes. No menu option extension is added.", name));
                return null;
            }

            logger.Debug(CultureInfo.InvariantCulture, string.Format("Adding an extension ChangeNeedleScreenMenuOption to module screen for {0}.", name));
            // Reached only after all three model checks pass; the second argument is an empty
            // sequence.
            return new ChangeNeedleUserAction(moduleScreenModel, Enumerable.Empty<string>());
        }
    }
}
