/*
 * Supplies the fixed built-in list of local-terminal extensions, screen menu options and custom
 * screen builders, as a lazily produced sequence, and marks itself as the core provider through
 * IsCoreExtension. No extension object exists until a caller enumerates the sequence.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;

namespace Telbezo.Palplus.LocalTerminal
{
    class CoreTerminalExtensionProvider : ITerminalExtensionProvider
    {
        /// <summary>
        /// Because this is an iterator, each enumeration builds a fresh set of extension instances,
        /// so enumerating twice yields distinct objects rather than shared ones. The items always
        /// come in the order written here; to add or remove a built-in extension, add or remove its
        /// yield line at the position where it should appear.
        /// </summary>
        public IEnumerable<ITerminalExtension> GetLocalTerminalExtensions()
        {
            yield return new TeachModuleScreenMenuOption();
            yield return new SetPenetrationDepthScreenMenuOption();
            yield return new CalibrateToolScreenMenuOption();
            yield return new CheckToolCalibrationScreenMenuOption();
            yield return new CheckTeachingScreenMenuOption();
            yield return new CalibrateDriveScreenMenuOption();
            yield return new SetSpmeConfigurationScreenMenuOption();
            yield return new TeachStandbyPositionScreenMenuOption();
            yield return new TeachEjectPositionScreenMenuOption();
            yield return new TeachShutdownPositionScreenMenuOption();
            yield return new ChangeToolManuallyScreenMenuOption();
            yield return new ChangeSyringeScreenMenuOption();
            yield return new SetupPalModuleMenuOption();
            yield return new SetSyringeAdapterScreenMenuOption();
            yield return new ChangeDilutorSyringeScreenMenuOption();
            yield return new ConfigureCollisionAvoidanceSystemMenuOption();
            yield return new CalibrateTemperatureControlScreenMenuOption();
            yield return new ExportDeviceConfigScreenMenuOption();
            yield return new ImportDeviceConfigScreenMenuOption();
            yield return new PersistDeviceConfigScreenMenuOption();
            yield return new SetStackMagnetPlateLocationMenuOption();
            yield return new CalibrateDeCapperMenuOption();
            yield return new SmartObjectCustomScreenBuilder();
            yield return new ToolWithSmartObjectCustomScreenBuilder();
            yield return new CentrifugeMenuBuilder();
            yield return new MountUnmountTeachAdapterScreenMenuOption();
            yield return new ChangeNeedleScreenMenuOption();
            yield return new ChangePlungerScreenMenuOption();
            yield return new RenameSyringeTypeScreenMenuOption();
            yield return new ReleaseToolManuallyScreenMenuOption();
            yield return new ChangeTrayMenuOption();
        }

        /// <summary>
        /// A constant true; this provider always reports its extensions as core ones.
        /// </summary>
        public bool IsCoreExtension
        {
            get 
            { 
                return true; 
            }
        }
    }
}
