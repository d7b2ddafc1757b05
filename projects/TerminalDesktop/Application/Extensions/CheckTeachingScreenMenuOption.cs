/*
 * Offers a teaching-check action on module screens for machine objects with the ITeachTarget or
 * IParkStation capability. GetUserAction picks the park-slot variant when the reference's
 * description name is ParkStationDescription or ChangeStationDescription, and the general variant
 * otherwise. Unlike the smart-interface options, it decides from the reference passed in, not from
 * the screen's machine object.
 */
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
    public class CheckTeachingScreenMenuOption : ITerminalOptionsMenuExtension
    {
        /// <summary>
        /// One logger per type, named by the full type name and shared by all instances.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(CheckTeachingScreenMenuOption).FullName);

        /// <summary>
        /// Gets the set of machine objects this extension targets.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                // A machine object matching either capability is targeted.
                yield return MachineObjectReference.FromCapability("ITeachTarget");
                yield return MachineObjectReference.FromCapability("IParkStation");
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
            // Null arguments throw; a wrong screen type only returns null.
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
                // String == is an exact, case-sensitive match. A null DescriptionName matches
                // neither name and falls through to the general check. For example, a reference
                // described as ChangeStationDescription gets CheckParkSlotTeachingUserAction.
                if (machineObjectReference.DescriptionName == "ParkStationDescription" || machineObjectReference.DescriptionName == "ChangeStationDescription")
                {
                    logger.Debug(CultureInfo.InvariantCulture, "Adding an extension CheckTeachingScreenMenuOption to module screen for {0}.", moduleScreenModel.MachineObject.Name);
                    return new CheckParkSlotTeachingUserAction(moduleScreenModel, new string[] { });
                }
                else
                {
                    // Both branches log the same message, so the log does not show which variant
                    // was chosen.
                    logger.Debug(CultureInfo.InvariantCulture, "Adding an extension CheckTeachingScreenMenuOption to module screen for {0}.", moduleScreenModel.MachineObject.Name);
                    return new CheckTeachingUserAction(moduleScreenModel, new string[] { });
                }
            }

            // Non-module screens return null without logging.
            return null;
        }
    }
}
