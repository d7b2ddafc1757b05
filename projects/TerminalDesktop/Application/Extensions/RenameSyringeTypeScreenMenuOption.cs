/*
 * Decides whether a rename-syringe-type action is offered on a module screen. Targets registers
 * interest in objects with the IToolWithSmartInterface capability, and GetUserAction first rejects
 * null arguments with exceptions. It then returns null unless the screen model is a
 * ModuleScreenModel whose machine object converts to IToolWithSmartInterface, reports an
 * exchangeable needle, and has a child described as SmartSyringeDescription. Only when all of
 * these hold does it build a RenameSyringeTypeUserAction for that screen model.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.Application.UserActions;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using NLog;

    /// <summary>
    /// Menu option for <c>RenameSyringeTypeUserAction</c>.
    /// </summary>
    public class RenameSyringeTypeScreenMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// NLog logger instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(RenameSyringeTypeScreenMenuOption).FullName);

        /// <summary>
        /// Gets a list of machine objects, for which this extension may get a selectable user action.
        /// IMMO names can be used for creating MachineObjectReferences.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                // The only reference yielded, so this extension is consulted just for objects
                // exposing this capability.
                yield return MachineObjectReference.FromCapability("IToolWithSmartInterface");
            }
        }

        /// <summary>
        /// Gets an instance of a user action, or null if no action can be created.
        /// </summary>
        public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
        {
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // Any other screen model type skips every check and reaches the final null, so no
            // option is shown there.
            var configurationScreenModel = screenModel as ModuleScreenModel;
            if (configurationScreenModel != null)
            {
                var toolObject = configurationScreenModel.MachineObject.ToModelObject<IToolWithSmartInterface>();
                // A failed conversion is logged as a warning, unlike the later rejections, which
                // are logged at debug level.
                if (toolObject == null)
                {
                    logger.Warn(CultureInfo.InvariantCulture, string.Format(CultureInfo.InvariantCulture, "MachineObject is not an {0}. No menu option extension is added.", "IToolWithSmartInterface"));
                    return null;
                }

                // Tools with a fixed needle are rejected here, before the children are scanned.
                if (!toolObject.IsNeedleExchangeable.Value)
                {
                    logger.Debug(CultureInfo.InvariantCulture, "Needle not exchangeable. No menu option extension is added.");
                    return null;
                }

                string deviceName = configurationScreenModel.MachineObject.Name;
                // Any stops at the first matching child, and string.Equals compares ordinally and
                // case-sensitively; a tool with no children fails this test.
                if (!toolObject.Children.Any(child => child.DescriptionName.Equals("SmartSyringeDescription")))
                {
                    logger.Debug(CultureInfo.InvariantCulture, string.Format(CultureInfo.InvariantCulture, "{0} doesn't support smart-syringes. No menu option extension is added.", deviceName));
                    return null;
                }

                logger.Debug(CultureInfo.InvariantCulture, string.Format(CultureInfo.InvariantCulture, "Adding an extension RenameSyringeTypeScreenMenuOption to module screen for {0}.", deviceName));
                // Reached only after the conversion, needle and child checks have all passed; no
                // extra strings are passed to the action.
                return new RenameSyringeTypeUserAction(configurationScreenModel, Enumerable.Empty<string>());
            }

            return null;
        }
    }
}
