/*
 * Defines terminal extensions that add teaching and configuration options to the options menu of
 * module screens, plus one custom screen for tools with a smart interface. Each class lists the
 * machine objects it applies to in Targets, either by description name or by capability name.
 * GetUserAction then turns a reference and the current screen model into a user action. It throws
 * on null arguments and returns null when the screen is not a ModuleScreenModel. The classes share
 * no state beyond their own static loggers, and the SPME option also checks the live model object
 * before offering anything.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using Telbezo.Palplus.Integration.Controls.RemoteTerminal;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.Application.UserActions;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using NLog;

    /// <summary>
    /// Offers the teach-eject-position action on module screens of the three robot arm descriptions
    /// listed in Targets.
    /// </summary>
    public class TeachEjectPositionScreenMenuOption : ITerminalOptionsMenuExtension, ITerminalMachineObjectExtension, ITerminalExtension
    {
        /// <summary>
        /// An iterator: each enumeration runs the getter again and yields the three description
        /// references in this order, and nothing is stored on the instance.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromDescription("RobotArmRsiDescription");
                yield return MachineObjectReference.FromDescription("RobotArmLsiDescription");
                yield return MachineObjectReference.FromDescription("RobotArmDsiGantryDescription");
            }
        }

        /// <summary>
        /// Both arguments must be non-null. The reference is only null-checked, not compared with
        /// Targets. Any screen model that is not a ModuleScreenModel gets null instead of an
        /// exception, so a non-module screen simply shows no option.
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
            ModuleScreenModel model = screenModel as ModuleScreenModel;
            if (model != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension TeachEjectPositionScreenMenuOption to module screen for {0}.", new object[] { model.MachineObject.Name });
                // The action receives the module screen model and an empty argument array.
                return new TeachEjectPositionUserAction(model, new string[0]);
            }
            return null;
        }
        /// <summary>
        /// One logger per class, named by the type's full name and shared by all instances.
        /// </summary>
        private static readonly Logger logger = NLog.LogManager.GetLogger((typeof(TeachEjectPositionScreenMenuOption).FullName));
    }

    /// <summary>
    /// Offers the teach-standby-position action for any machine object with the IRobotArm
    /// capability. It matches by capability rather than by the explicit robot arm descriptions the
    /// eject option uses.
    /// </summary>
    public class TeachStandbyPositionScreenMenuOption : ITerminalOptionsMenuExtension, ITerminalMachineObjectExtension, ITerminalExtension
    {
         private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(TeachStandbyPositionScreenMenuOption).FullName);

        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromCapability("IRobotArm");
            }
        }

        /// <summary>
        /// Same contract as the eject option: null arguments throw ArgumentNullException, and
        /// non-module screens yield null.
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
            ModuleScreenModel model = screenModel as ModuleScreenModel;
            if (model != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension TeachStandbyPositionScreenMenuOption to module screen for {0}.", new object[] { model.MachineObject.Name });
                return new TeachStandbyPositionUserAction(model, new string[0]);
            }
            return null;
        }
    }

    /// <summary>
    /// Offers the SPME tool configuration action on IToolFiber objects, but only on those whose
    /// model reports that fiber alignment is needed.
    /// </summary>
    public class SetSpmeConfigurationScreenMenuOption : ITerminalOptionsMenuExtension, ITerminalMachineObjectExtension, ITerminalExtension
    {
        private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(SetSpmeConfigurationScreenMenuOption).FullName);

        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromCapability("IToolFiber");
            }
        }

        /// <summary>
        /// Returns an action only when three checks pass in order: the screen is a module screen,
        /// its machine object converts to IToolFiber, and NeedsFiberAlignment holds true. Each
        /// failing check after the first logs a warning and returns null.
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
            ModuleScreenModel model = screenModel as ModuleScreenModel;
            if (model != null)
            {
                // A null result is treated as the machine object not being an IToolFiber.
                IToolFiber modelObject = model.MachineObject.ToModelObject<IToolFiber>();
                if (modelObject != null)
                {
                    // Example: a fiber tool whose NeedsFiberAlignment is false matched Targets by
                    // capability, yet it gets only a warning and no menu entry.
                    if (modelObject.NeedsFiberAlignment.Value)
                    {
                        logger.Debug(CultureInfo.InvariantCulture, "Adding an extension ConfigureSpmeToolScreenMenuOption to module screen for {0}.", new object[] { model.MachineObject.Name });
                        return new ConfigureSpmeToolUserAction(model, new string[0]);
                    }
                    logger.Warn(CultureInfo.InvariantCulture, "{0} doesn't need a fiber-alignement. No menu option extension is added.", new object[] { model.MachineObject.Name });
                    return null;
                }
                logger.Warn(CultureInfo.InvariantCulture, "MachineObject is not an 'IToolFiber'. No menu option extension is added.", new object[0]);
                return null;
            }
            // Non-module screens return null silently, unlike the two warned cases above.
            return null;
        }
    }

    /// <summary>
    /// Offers the penetration-depth action on module screens of RackDescription objects.
    /// </summary>
    public class SetPenetrationDepthScreenMenuOption : ITerminalOptionsMenuExtension, ITerminalMachineObjectExtension, ITerminalExtension
    {
        private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(SetPenetrationDepthScreenMenuOption).FullName);

        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromDescription("RackDescription");
            }
        }

        /// <summary>
        /// Null arguments throw ArgumentNullException, and a non-module screen gets null.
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
            ModuleScreenModel model = screenModel as ModuleScreenModel;
            if (model != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension SetPentrationDepthScreenMenuOption to module screen for {0}.", new object[] { model.MachineObject.Name });
                return new SetPenetrationDepthUserAction(model, new string[0]);
            }
            return null;
        }
    }

    /// <summary>
    /// Serves two kinds of target with one class: ITeachTarget objects matched by capability, and
    /// two station descriptions matched by name. It picks the action separately for each reference.
    /// </summary>
    public class TeachModuleScreenMenuOption : ITerminalOptionsMenuExtension, ITerminalMachineObjectExtension, ITerminalExtension
    {
        private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(TeachModuleScreenMenuOption).FullName);

        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromCapability("ITeachTarget");
                yield return MachineObjectReference.FromDescription("ParkStationDescription");
                yield return MachineObjectReference.FromDescription("ChangeStationDescription");
            }
        }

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
            ModuleScreenModel model = screenModel as ModuleScreenModel;
            if (model != null)
            {
                // Dispatch is by the reference's DescriptionName. A reference named
                // ParkStationDescription or ChangeStationDescription gets the park-station teach
                // action, so both stations share one action type.
                if ((machineObjectReference.DescriptionName == "ParkStationDescription") || (machineObjectReference.DescriptionName == "ChangeStationDescription"))
                {
                    logger.Debug(CultureInfo.InvariantCulture, "Adding an extension TeachParkstationScreenMenuOption to module screen for {0}.", new object[] { model.MachineObject.Name });
                    return new TeachParkstationUserAction(model, new string[0]);
                }
                // Every other description name falls through to the generic teach-module action.
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension TeachModuleScreenMenuOption to module screen for {0}.", new object[] { model.MachineObject.Name });
                return new TeachModuleUserAction(model, new string[0]);
            }
            return null;
        }
    }

    /// <summary>
    /// Offers the teach-shutdown-position action for the same three robot arm descriptions as the
    /// eject option.
    /// </summary>
    public class TeachShutdownPositionScreenMenuOption : ITerminalOptionsMenuExtension, ITerminalMachineObjectExtension, ITerminalExtension
    {
        private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(TeachShutdownPositionScreenMenuOption).FullName);

        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromDescription("RobotArmRsiDescription");
                yield return MachineObjectReference.FromDescription("RobotArmLsiDescription");
                yield return MachineObjectReference.FromDescription("RobotArmDsiGantryDescription");
            }
        }


        /// <summary>
        /// Null arguments throw ArgumentNullException. A module screen gets the shutdown action,
        /// and any other screen gets null.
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
            ModuleScreenModel model = screenModel as ModuleScreenModel;
            if (model != null)
            {
                logger.Debug(CultureInfo.InvariantCulture, "Adding an extension TeachEjectPositionScreenMenuOption to module screen for {0}.", new object[] { model.MachineObject.Name });
                return new TeachShutdownPositionUserAction(model, new string[0]);
            }
            return null;
        }
    }

    /// <summary>
    /// Supplies a replacement screen, not a menu option, for machine objects with the
    /// IToolWithSmartInterface capability.
    /// </summary>
    public class ToolWithSmartObjectCustomScreenBuilder : ITerminalCustomMachineObjectScreen, ITerminalMachineObjectExtension, ITerminalExtension
    {
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromCapability("IToolWithSmartInterface");
            }
        }

        /// <summary>
        /// Creates the view and model as a pair through out parameters. The model wraps the given
        /// data object, while the view is built without arguments, so any link between the two is
        /// made outside this method.
        /// </summary>
        public void CreateScreen(IMachineObjectData dataObject, out AbstractScreenView screenView, out AbstractScreenModel screenModel)
        {
            screenView = new ToolWithSmartInterfaceMainView();
            screenModel = new ToolWithSmartInterfaceMainModel(dataObject);
        }
    }
}
