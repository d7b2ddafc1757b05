/*
 * Represents one robot arm: during construction it derives the tool handling type from the arm's
 * machine object, finds the child tool control and detects smart-syringe heads.
 * UpdateControllerDataAndSetToolReference then reads the control object, takes its first child as
 * the mounted tool and loads that tool's data, and for smart heads also the smart tool child. The
 * update method resets ToolData, ToolReference and the smart object, which UpdateToolData and the
 * lazy SmartObjectMachineObjectData getter fill again. CheckIsCalibrated reads the arm's drive
 * children on each call.
 */
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem
{
    public class RobotArm
    {
        private readonly IMachineDataService machineDataService;
        /// <summary>
        /// Filled lazily by _IsConnected when the data service also implements the remote
        /// interface.
        /// </summary>
        private IMachineRemoteService machineRemoteService;
        /// <summary>
        /// Backs SmartObjectMachineObjectData; null means not loaded yet or cleared by an update.
        /// </summary>
        private IMachineObjectData smartObjectMachineObjectData;

        public RobotResources Orientation { get; private set; }

        internal ToolHandlingBehavior ToolHandlingType { get; private set; }

        internal HeadSpecialFetures HeadFeatures { get; private set; }

        public IMachineObjectData Arm { get; private set; }

        /// <summary>
        /// The first tool-control child found by InitArmsHead; null when no child qualifies, and
        /// the update method then clears all tool state.
        /// </summary>
        internal MachineObjectReference ControlHandle { get; private set; }


        public IMachineObjectData ControllerData { get; private set; }

        /// <summary>
        /// Cleared to null by each controller update.
        /// </summary>
        public object DriverToolModule { get; set; }

        /// <summary>
        /// ToolHandlingType is taken from the arm's description name, and InitArmsHead then reads
        /// Arm.Children through the data service to set ControlHandle and HeadFeatures.
        /// </summary>
        internal RobotArm(IMachineDataService machineDataService, IMachineObjectData arm, RobotResources orientation)
        {
            this.machineDataService = machineDataService;
            this.Arm = arm;

            ToolHandlingType = GetToolHandlingType(this.Arm);
            this.Orientation = orientation;
            InitArmsHead();
        }

        /// <summary>
        /// Only drive children count: description names starting with Drive, except those starting
        /// with DriveW. Each is read with values only, and a missing object or a false IsCalibrated
        /// returns false. An arm with no such drives counts as calibrated.
        /// </summary>
        public bool CheckIsCalibrated()
        {
            foreach (var driveReference in this.Arm.Children)
            {
                if (driveReference.DescriptionName.StartsWith("Drive") && !driveReference.DescriptionName.StartsWith("DriveW")) // non localized
                {
                    IMachineObjectData driveMachineObjectData = this.machineDataService.GetMachineObject(driveReference, ParameterFragment.ValueOnly);

                    if (driveMachineObjectData == null)
                    {
                        return false;
                    }

                    if (!driveMachineObjectData.GetValue<bool>("IsCalibrated")) // non localized
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Unknown description names default to Automatic; for example RobotArmDsiGantryDescription
        /// gives Adapter and RobotArmRsiDescription gives Manual.
        /// </summary>
        private static ToolHandlingBehavior GetToolHandlingType(IMachineObjectData arm)
        {
            var result = ToolHandlingBehavior.Automatic;

            if (arm.DescriptionName.Equals("RobotArmLsiDescription") || arm.DescriptionName.Equals("RobotArmDsiGantryDescription")) // non localized
            {
                result = ToolHandlingBehavior.Adapter;
            }
            else if (arm.DescriptionName.Equals("RobotArmRsiDescription")) // non localized
            {
                result = ToolHandlingBehavior.Manual;
            }

            return result;
        }

        /// <summary>
        /// Three tests in order pick the control child: exact known names, then the IToolControl
        /// capability of its description, then a case-insensitive search for toolcontrol or
        /// adaptercontrol. The capability test fetches a description for every child without an
        /// exact name match. The break means only the first match is used.
        /// </summary>
        private void InitArmsHead()
        {
            foreach (MachineObjectReference reference in Arm.Children)
            {
                bool isMatch = (reference.DescriptionName == "ToolControlDescription" || // non localized
                                reference.DescriptionName == "ToolControlRsiDescription" || // non localized
                                reference.DescriptionName == "AdapterControlDescription"); // non localized

                if (!isMatch && machineDataService.GetMachineObjectDescription(reference.DescriptionName).HasCapability("IToolControl")) // non localized
                {
                    isMatch = true;
                }

                if (!isMatch)
                {
                    if (reference.DescriptionName.ToLower().Contains("toolcontrol") || reference.DescriptionName.ToLower().Contains("adaptercontrol")) // non localized
                    {
                        isMatch = true;
                    }
                }

                if (isMatch)
                {
                    this.ControlHandle = reference;

                    IToolControl control = this.machineDataService.GetMachineObject(ControlHandle).ToModelObject<IToolControl>();

                    if (control != null)
                    {
                        // SmartSyringe is set only when the control has a HasSmartInterface
                        // parameter that holds true; checking Parameters first avoids reading a
                        // parameter that is absent.
                        if (control.Parameters.Any(x => x.Name == "HasSmartInterface") && control.HasSmartInterface.HasValue && control.HasSmartInterface.Value)
                        {
                            HeadFeatures = HeadSpecialFetures.SmartSyringe;
                        }
                    }

                    break;
                }
            }
        }

        public void UpdateControllerDataAndSetToolReference()
        {
            this.UpdateControllerDataAndSetToolReference(false);
        }

        /// <summary>
        /// With avoidCache set, the AvoidCache flag is added to ValueAndDescription for both the
        /// control read and the tool read.
        /// </summary>
        public void UpdateControllerDataAndSetToolReference(bool avoidCache)
        {
            if (this.ControlHandle == null)
            {
                this.ControllerData = null;
                this.ToolData = null;
                this.ToolReference = null;
                this.DriverToolModule = null;
                return;
            }


            ParameterFragment fragment = ParameterFragment.ValueAndDescription;

            if (avoidCache)
            {
                fragment |= ParameterFragment.AvoidCache;
            }

            this.ControllerData = this.machineDataService.GetMachineObject(ControlHandle, fragment);

            // The control object's first child is taken as the mounted tool; with no children
            // there is no tool.
            this.ToolReference = this.ControllerData.Children.FirstOrDefault();
            this.ToolData = null;
            // Clearing these drops state left from a previously mounted tool; the smart object is
            // filled again below or on its next access.
            this.SmartObjectMachineObjectData = null;
            this.DriverToolModule = null;

            if (this.ToolReference != null)
            {
                this.ToolData = this.machineDataService.GetMachineObject(this.ToolReference, fragment);

                if ((HeadFeatures & HeadSpecialFetures.SmartSyringe) != 0)
                {
                    // For smart heads on a connected remote service whose controller lacks a
                    // ToolMountingState parameter, a tool that has children is read again with
                    // AvoidCache set.
                    if (this.ToolData.Children.Any() && _IsConnected())
                    {
                        if (this.ControllerData.Parameters.All(x => x.Name != "ToolMountingState"))
                        {
                            this.ToolData = this.machineDataService.GetMachineObject(this.ToolReference, ParameterFragment.ValueAndDescriptionAndAvoidCache, true);
                        }
                    }

                    if (this.ToolData != null)
                    {
                        // Looks for a SmartSyringeDescription or SmartSpmeDescription child; if
                        // there is none, the smart object stays null until the getter searches
                        // again.
                        MachineObjectReference smartTool = this.ToolData.Children.FirstOrDefault(p => p.DescriptionName == "SmartSyringeDescription" || p.DescriptionName == "SmartSpmeDescription"); // non localized
                        if (smartTool != null)
                        {
                            SmartObjectMachineObjectData = this.machineDataService.GetMachineObject(smartTool);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the data service does not implement IMachineRemoteService, the field stays null, so
        /// the cast is retried and false is returned on every call.
        /// </summary>
        private bool _IsConnected()
        {
            if (machineRemoteService == null)
            {
                machineRemoteService = machineDataService as IMachineRemoteService;
            }

            return machineRemoteService != null && machineRemoteService.IsConnected;
        }

        internal IMachineObjectData SmartObjectMachineObjectData
        {
            get
            {
                // Lazy load: when nothing is cached and a tool is loaded, the smart child is found
                // and fetched, and the result is cached until the next update clears it.
                if (this.smartObjectMachineObjectData == null && this.ToolData != null)
                {
                    MachineObjectReference smartTool = this.ToolData.Children.FirstOrDefault(p => p.DescriptionName == "SmartSyringeDescription" || p.DescriptionName == "SmartSpmeDescription"); // non localized
                    if (smartTool == null)
                    {
                        return null;
                    }

                    smartObjectMachineObjectData = machineDataService.GetMachineObject(smartTool);
                }

                return smartObjectMachineObjectData;
            }

            private set
            {
                smartObjectMachineObjectData = value;
            }
        }

        /// <summary>
        /// Replaces ToolData only when the passed object has the id of the mounted tool; otherwise,
        /// or when there is no control or tool, the call is ignored. ControllerData and the smart
        /// object are left unchanged.
        /// </summary>
        public void UpdateToolData(IMachineObjectData toolData)
        {
            if (this.ControlHandle == null || this.ToolReference == null)
            {
                return;
            }

            if (this.ToolReference.ObjectId == toolData.ObjectId)
            {
                this.ToolData = toolData;
            }
        }

        public MachineObjectReference ToolReference { get; private set; }

        public IMachineObjectData ToolData { get; private set; }
    }
}
