/*
 * Wraps the robot of a PAL system as up to two RobotArm objects, left and right, built from the
 * machine objects with the IRobotArm capability that the data service returns. Both arms stay null
 * until LoadRobotArms runs, so before that the arm-based properties report only NotInstalled, None
 * or Invalid. IsDualHead and RobotType are derived from the per-arm tool handling values. The
 * update and lookup methods act on whichever arms are loaded, left first, while the other query
 * methods pass their calls to a machine data service.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using NLog;
using System.Linq;

namespace Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem
{
    /// <summary>
    /// Helper class for a PAL Robot.
    /// </summary>
    public class Robot
    {
        private readonly IMachineDataService machineDataService;
        private static readonly Logger logger = LogManager.GetLogger(typeof(Robot).FullName);
        public RobotArm LeftArm { get; private set; }

        public RobotArm RightArm { get; private set; }

        /// <summary>
        /// The service is stored without a null check; LoadRobotArms, GetMachineObject,
        /// GetMatchingTypes and the arms built here all use it.
        /// </summary>
        public Robot(IMachineDataService machineDataService)
        {
            this.machineDataService = machineDataService;
        }

        /// <summary>
        /// NotInstalled when no left arm was loaded; IsDualHead and RobotType rely on that value.
        /// </summary>
        public ToolHandlingBehavior ToolHandlingLeft
        {
            get
            {
                if (LeftArm != null)
                {
                    return LeftArm.ToolHandlingType;
                }

                return ToolHandlingBehavior.NotInstalled;
            }
        }

        public ToolHandlingBehavior ToolHandlingRight
        {
            get
            {
                if (RightArm != null)
                {
                    return RightArm.ToolHandlingType;
                }

                return ToolHandlingBehavior.NotInstalled;
            }
        }

        /// <summary>
        /// None for a missing arm, otherwise the features the arm found on its tool control, such
        /// as SmartSyringe.
        /// </summary>
        public HeadSpecialFetures LeftHeadFeatures
        {
            get
            {
                if (LeftArm != null)
                {
                    return LeftArm.HeadFeatures;
                }

                return HeadSpecialFetures.None;
            }
        }

        public HeadSpecialFetures RightHeadFeatures
        {
            get
            {
                if (RightArm != null)
                {
                    return RightArm.HeadFeatures;
                }

                return HeadSpecialFetures.None;
            }
        }

        /// <summary>
        /// True only when both arms were loaded, because a RobotArm only ever reports Automatic,
        /// Adapter or Manual, never NotInstalled.
        /// </summary>
        public bool IsDualHead
        {
            get
            {
                return ToolHandlingLeft != ToolHandlingBehavior.NotInstalled && ToolHandlingRight != ToolHandlingBehavior.NotInstalled;
            }
        }

        public PALRobotType RobotType
        {
            get
            {
                if (IsDualHead)
                {
                    return PALRobotType.DualHead;
                }

                // Single-head types are read from the left arm alone: Automatic maps to RTC,
                // Manual to RSI and Adapter to LSI, and a missing left arm (NotInstalled) falls to
                // Invalid.
                switch (ToolHandlingLeft)
                {
                    case ToolHandlingBehavior.Automatic:
                        return PALRobotType.RTC;
                    case ToolHandlingBehavior.Manual:
                        return PALRobotType.RSI;
                    case ToolHandlingBehavior.Adapter:
                        return PALRobotType.LSI;
                    default:
                        return PALRobotType.Invalid;
                }
            }
        }

        /// <summary>
        /// Deferred iterator that yields the loaded arms, left before right, so it yields zero to
        /// two items; callers that loop over it skip the unloaded sides.
        /// </summary>
        public IEnumerable<RobotArm> GetValidArms()
        {
            if (LeftArm != null)
            {
                yield return LeftArm;
            }

            if (RightArm != null)
            {
                yield return RightArm;
            }
        }

        /// <summary>
        /// Arms are assigned by name: a name containing LEFT in any case becomes LeftArm, otherwise
        /// one containing RIGHT becomes RightArm, and names with neither are ignored. A later arm
        /// for the same side replaces an earlier one, and an arm already loaded stays if the new
        /// query returns none for its side.
        /// </summary>
        public void LoadRobotArms()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            IEnumerable<IMachineObjectData> arms = this.machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("IRobotArm"), ParameterFragment.ValueAndDescription, true);
            foreach (var armData in arms)
            {
                string upperCaseName = armData.Name.ToUpper();
                if (upperCaseName.Contains("LEFT"))
                {
                    LeftArm = new RobotArm(machineDataService, armData, RobotResources.ResourceLeft);
                }
                else if (upperCaseName.Contains("RIGHT"))
                {
                    RightArm = new RobotArm(machineDataService, armData, RobotResources.ResourceRight);
                }
            }
            // Dividing ElapsedMilliseconds by 1000.0 logs seconds, so 1250 ms is logged as 1.25.
            logger.Debug("Loaded Arms in {0} s", sw.ElapsedMilliseconds / 1000.0);
        }

        /// <summary>
        /// Queries the service passed in, not the one given to the constructor.
        /// </summary>
        public IEnumerable<IMachineObjectData> LoadParkstations(IMachineDataService dataService)
        {
            return dataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkStation"), ParameterFragment.ValueAndDescription, true);
        }

        /// <summary>
        /// Requests value and description with the AvoidCache flag, unlike the other reads here.
        /// </summary>
        public IMachineObjectData GetMachineObject(MachineObjectReference machineObjectReference)
        {
            return this.machineDataService.GetMachineObject(machineObjectReference, ParameterFragment.ValueAndDescriptionAndAvoidCache, true);
        }

        public IEnumerable<IMachineObjectData> LoadCurrentTool(IMachineDataService dataService, IMachineObjectData currentTool)
        {
            return dataService.GetMachineObjects(currentTool.GetReference(), ParameterFragment.ValueAndDescription, true);
        }

        /// <summary>
        /// As an iterator, nothing runs until enumeration, and a null reference yields nothing. The
        /// parameter is looked up on the reference's description and cast to a reference-typed
        /// parameter description. Each object matching it is then expanded into its children, which
        /// are read with values only and yielded one by one.
        /// </summary>
        public IEnumerable<IMachineObjectData> GetMatchingTypes(MachineObjectReference objectReference, string parameterName)
        {
            if (objectReference == null)
            {
                yield break;
            }

            IMachineObjectDescriptionData description = machineDataService.GetMachineObjectDescription(objectReference.DescriptionName);

            ParameterDescription<MachineObjectReference> matchingParameterName = null;
            try
            {
                matchingParameterName = (ParameterDescription<MachineObjectReference>)description.GetParameterDescription(parameterName);
            }
            catch (PalException)
            {
                logger.Debug("Parameter: {0} is not available.", parameterName);
            }

            if (matchingParameterName != null)
            {
                var matchingMachineObjects = this.machineDataService.GetMatchingObjects(objectReference, matchingParameterName);
                foreach (var matchingMachineObject in matchingMachineObjects)
                {
                    IEnumerable<IMachineObjectData> matchingChildObjects = this.machineDataService.GetMachineObjects(matchingMachineObject, ParameterFragment.ValueOnly);

                    foreach (var matchingChildObject in matchingChildObjects)
                    {
                        yield return matchingChildObject;
                    }
                }
            }
        }

        /// <summary>
        /// Passes false, so the AvoidCache flag is not added to the arm reads.
        /// </summary>
        public void UpdateRobotArms()
        {
            this.UpdateRobotArms(false);
        }

        public void UpdateRobotArms(bool avoidCache)
        {
            // Each loaded arm rereads its control object and mounted tool; an arm without a
            // control handle clears its tool state instead.
            foreach (var arm in GetValidArms())
            {
                arm.UpdateControllerDataAndSetToolReference(avoidCache);
            }
        }

        /// <summary>
        /// Each arm keeps the object only if it is the tool mounted on that arm, so handing it to
        /// both arms changes at most the matching one.
        /// </summary>
        internal void UpdateToolData(IMachineObjectData machineObject)
        {
            foreach (var arm in GetValidArms())
            {
                arm.UpdateToolData(machineObject);
            }
        }

        /// <summary>
        /// Compares the id with each arm's tool control handle and then with its mounted tool
        /// reference, left arm first; returns null when neither arm matches.
        /// </summary>
        public RobotArm GetArmFromControllerOrMountedTool(System.Guid objectId)
        {
            if (LeftArm != null)
            {
                if (objectId.Equals(this.LeftArm.ControlHandle.ObjectId))
                {
                    return this.LeftArm;
                }

                if (this.LeftArm.ToolReference != null && objectId.Equals(this.LeftArm.ToolReference.ObjectId))
                {
                    return this.LeftArm;
                }
            }

            if (RightArm != null)
            {
                if (objectId.Equals(this.RightArm.ControlHandle.ObjectId))
                {
                    return this.RightArm;
                }

                if (this.RightArm.ToolReference != null && objectId.Equals(this.RightArm.ToolReference.ObjectId))
                {
                    return this.RightArm;
                }
            }

            return null;
        }
    }
}
