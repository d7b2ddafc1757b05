/*
 * Drives one arm of an LSI, LSI1 or RSI robot to its syringe exchange position or back home. The
 * constructor resolves the arm from the resource type and rejects other robot heads, unknown
 * resources and missing arms. Each public move opens its own direct execution session for that
 * resource and optionally locks the resource. It then runs one or two utility activities against
 * the arm's module and unlocks in a finally block before the session is disposed. ManageLocking is
 * true by default and lets callers turn that locking off.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.Resources;
using RobotArm = Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem.RobotArm;

namespace Telbezo.Palplus.Integration.Driver.Helper
{
    public class SyringeExchangeHelper
    {
        private readonly PalPlusDriver _driver;
        private readonly PalPlusConfigurationService _configuration;
        private readonly RobotArm _arm;
        private readonly PalPlusResourceType _resource;

        public bool ManageLocking { get; set; }

        internal SyringeExchangeHelper(IPalPlusDriver driver, PalPlusResourceType resource)
        {
            ManageLocking = true;
            if (driver == null)
            {
                throw new ArgumentNullException("driver");
            }

            _driver = (PalPlusDriver)driver;

            _configuration = (PalPlusConfigurationService)driver.Services.GetConfigurationService();
            // Any robot type other than LSI, LSI1 or RSI throws DriverException, before the
            // resource is checked.
            if (_configuration.SystemInformation.RobotType != PALRobotType.LSI &&
                _configuration.SystemInformation.RobotType != PALRobotType.LSI1 &&
                _configuration.SystemInformation.RobotType != PALRobotType.RSI)
                throw new DriverException("Must have an LSI or RSI robot head!");


            _resource = resource;

            // Only LeftArm and RightArm are accepted; any other resource throws
            // ArgumentOutOfRangeException.
            switch (resource)
            {
                case PalPlusResourceType.LeftArm:
                    _arm = _configuration.moduleManager.Robot.LeftArm;
                    break;
                case PalPlusResourceType.RightArm:
                    _arm = _configuration.moduleManager.Robot.RightArm;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("resource", "Must specify a proper Arm");
            }

            if (_arm == null)
                throw new DriverResourceNotAvaiableException("Cannot find robot Arm " + resource);
        }

        /// <summary>
        /// Returns the first instance module matching the reference, or null when none matches.
        /// </summary>
        private IModule GetModule(MachineObjectReference data)
        {
            return _configuration.moduleManager.QueryModulesInternal(data, false, ModuleFilter.InstanceOnly, true).
                FirstOrDefault();
        }

        public void MoveToExchangePosition()
        {
            var directService = _driver.Services.GetDirectExecutionService();
            using (var session = directService.CreateExecutionSession("SyringeExchange_MoveToExchangePosition", _resource, true))
            {
                session.SendStatusMessageByText(ControlsResources.ToolConfiguration_MessageStateMovingExchangePosition);
                if (ManageLocking)
                {
                    // The cast maps the resource enum to the lock enum by numeric value, so both
                    // enums must use the same value for each arm.
                    directService.Lock((PalPlusResourceLockType)_resource);
                }
                try
                {
                    // Sends the whole arm, not a single drive, to the eject position.
                    var move = session.CreateActivity("MoveToEjectPositionUtility");
                    move["machineObject"] = GetModule(_arm.Arm.GetReference());
                    session.Execute(move);
                }
                finally
                {
                    // Runs even if Execute throws, so the lock is released before the using block
                    // disposes the session.
                    if (ManageLocking)
                    {
                        directService.Unlock();
                    }
                }
            }
        }

        public void Home()
        {
            var directService = _driver.Services.GetDirectExecutionService();
            using (var session = directService.CreateExecutionSession("SyringeExchange_Home", _resource, true))
            {
                session.SendStatusMessageByText(ControlsResources.ToolConfiguration_MessageStateHomingAxis);

                if (ManageLocking)
                {
                    directService.Lock((PalPlusResourceLockType)_resource);
                }
                try
                {
                    // Homing takes two activities in sequence: first the W drive is homed, then
                    // the whole arm moves to its home position. The second starts only if the
                    // first Execute returns without throwing.
                    var homeMove = session.CreateActivity("HomeAxisUtility");

                    // find the drive W machine object so we can home it
                    var driveW = _arm.Arm.Children.FirstOrDefault(c => c.DescriptionName.StartsWith("DriveW"));
                    homeMove["machineObject"] = GetModule(driveW);

                    session.Execute(homeMove);

                    session.SendStatusMessageByText(ControlsResources.ToolConfiguration_MessageStateMovingHome);

                    var moveHome = session.CreateActivity("MoveToHomeUtility");
                    moveHome["machineObject"] = GetModule(_arm.Arm.GetReference());

                    session.Execute(moveHome);
                }
                finally
                {
                    if (ManageLocking)
                    {
                        directService.Unlock();
                    }
                }
            }
        }
    }
}
