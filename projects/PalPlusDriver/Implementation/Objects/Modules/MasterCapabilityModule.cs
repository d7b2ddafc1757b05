/*
 * Presents one object under many device-capability interfaces and answers every property read by
 * looking up a fixed string key with TryGetValue. Each getter follows the same three steps:
 * declare a local of the property's underlying type, call TryGetValue with the key, then return
 * that local or null. No getter computes, converts, clamps or cross-checks a value, and none
 * writes anything. Several interfaces read the same key, so those views agree with each other.
 * Value-typed readings are widened to nullable types, so a key that is not found stays distinct
 * from 0 or false.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    /// <summary>
    /// One object answers for every listed capability interface. Each explicitly implemented
    /// property looks up a value by its key through TryGetValue inherited from DynamicModule, and
    /// returns null when that lookup reports false. A caller therefore cannot tell whether a
    /// capability applies from the cast succeeding. It has to check each property for null. Because
    /// the members are explicit implementations, they are reachable only through a reference of the
    /// interface type, never through a MasterCapabilityModule reference.
    /// </summary>
    internal class MasterCapabilityModule : DynamicModule, I3SlotTrayHolder, IModule, IModuleReference, ICapability, IAgitator, IRotator, IObjectContainer, IMoveTarget, IAttachable, ICapper, ICapProperties, ICartridge, ICentrifuge, IChangeableParamSet, IClipHolder, IConditioningStation, IConstForceInjector, IInjector, IDecapper, IDilutor, IDilutorValve, IDrawer, TrayContainer, IFastWashStation, IWashStation, IWashSource, IWasteTarget, IGasValve, IIncubator, IVialContainer, ITemperatureControl, ILcInjectorValve, ITwoPositionNPortValve, ILcMsWashStation, ILiner, ILinerInjector, IVolatileObjectFactory, ILiquidClass, IMinPenetrationDepthTarget, INeedleGuideDependentTeachTarget, ITeachTarget, IParkSlot, IParkStation, IPlugInObject, IPumpModule, IPurgeable, IRack, ITray, IRackItemType, IRackType, ITrayType, IRobotArm, ISelectorValve, ISelfNameProvider, ISmartSpme, IToolSmartObject, ISmartSyringe, IStack, IStirrer, ITemperatureControlStack, ITool, IToolAdapter, IToolArrow, IToolFiber, IToolControl, IToolDilutor, IToolNeedle, IToolFluid, IToolGas, IToolGenericGripper, IToolGripper, IToolGLSGripper, IToolGSTGripper, IToolItex, IToolLc, IToolLiquid, IToolLcP, IToolPipette, IToolTMOGasbench, ITraySlot, ITraySlotType, IValveDrive, IValveType, IVial, IVolatileObject, IVolatileVial, IVolatileVialFactory, IVolumetricGeometry, IVolumetricGeometrySegment, IWashLiner, IWaste, IWellPlate, IWellPlateType
    {
        /// <summary>
        /// The constructor is internal and takes no arguments, so instances are created only inside
        /// this assembly. Any values come from whatever DynamicModule holds, not from this
        /// constructor.
        /// </summary>
        internal MasterCapabilityModule()
        {
        }

        /// <summary>
        /// IInjector's view of the "Type" key. A found string comes back unchanged. A lookup that
        /// reports true but leaves _value null also returns null, so through this getter a caller
        /// cannot tell a null entry from a key that was not found.
        /// </summary>
        string IInjector.Type
        {
            get
            {
                // The local needs no initial value because an out argument must be assigned by
                // TryGetValue before the call returns. Its declared type, string, decides which
                // TryGetValue form the compiler picks.
                string _value;
                // Three interfaces read this same "Type" key: IInjector, IWashStation and ITool.
                // They always return the same stored string. Giving one of them its own key would
                // make it diverge from the other two.
                if (TryGetValue("Type", out _value))
                {
                    // Returned as found, with no trimming and no empty check. An empty string
                    // stays empty and is not turned into null.
                    return _value;
                }
                // Reached only when TryGetValue reports false. Whatever it wrote into _value in
                // that case is discarded.
                return null;
            }
        }

        /// <summary>
        /// ITwoPositionNPortValve's view of "SwitchTime". The final return null compiles only
        /// because Quantity is a reference type, so a missing reading is expressed as null rather
        /// than as a zero Quantity.
        /// </summary>
        Quantity ITwoPositionNPortValve.SwitchTime
        {
            get
            {
                Quantity _value;
                // "SwitchTime" is shared by ITwoPositionNPortValve, ISelectorValve and
                // IDilutorValve. All three views report one stored quantity, so a module cannot
                // hold different switch times per valve role.
                if (TryGetValue("SwitchTime", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ISelectorValve's port count. For example, a lookup reporting true with 6 returns 6, and
        /// a lookup reporting false returns null, never 0.
        /// </summary>
        int? ISelectorValve.NumberOfPorts
        {
            get
            {
                // Declared as plain int, so TryGetValue is called for an int. The widening to int?
                // happens only at the return.
                int _value;
                // ISelectorValve and IDilutorValve both read "NumberOfPorts". A dilutor valve's
                // port count and its selector-valve port count are therefore always equal here.
                if (TryGetValue("NumberOfPorts", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The same lookup as ITwoPositionNPortValve.SwitchTime, reached when the module is held as
        /// ISelectorValve. Both getters have to be edited together to stay in step.
        /// </summary>
        Quantity ISelectorValve.SwitchTime
        {
            get
            {
                Quantity _value;
                if (TryGetValue("SwitchTime", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// IWashStation's view of "Type", with the same null rules as IInjector.Type.
        /// </summary>
        string IWashStation.Type
        {
            get
            {
                string _value;
                if (TryGetValue("Type", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns int?. A station whose entry holds 0 reports 0, while a station with no
        /// "WashVialCount" entry reports null. A loop over wash vials must handle null separately
        /// instead of reading it as zero vials.
        /// </summary>
        int? IWashStation.WashVialCount
        {
            get
            {
                int _value;
                if (TryGetValue("WashVialCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// HomePosition and HomePositionExplicitlySet come from separate keys, and neither getter
        /// consults the other. A position can be returned while the flag is null, and the reverse.
        /// </summary>
        EuclideanVector IRobotArm.HomePosition
        {
            get
            {
                EuclideanVector _value;
                // Vector readings such as home, eject and wipe-off positions come back as the
                // stored EuclideanVector, or null. No default position is supplied when the key is
                // missing.
                if (TryGetValue("HomePosition", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Reading this flag does not change what HomePosition returns. A caller that wants both
        /// the position and whether it was set explicitly reads two properties, and either may be
        /// null on its own.
        /// </summary>
        bool? IRobotArm.HomePositionExplicitlySet
        {
            get
            {
                bool _value;
                // For bool readings the nullable return keeps three states: true, false and null.
                // A missing "HomePositionExplicitlySet" key is null, which is not the same as
                // false.
                if (TryGetValue("HomePositionExplicitlySet", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// EjectPosition falls back to nothing. If its key is not found, the result is null even
        /// when HomePosition has a value.
        /// </summary>
        EuclideanVector IRobotArm.EjectPosition
        {
            get
            {
                EuclideanVector _value;
                if (TryGetValue("EjectPosition", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// AccelerationFactor is handed back as the Quantity found, with no range limit applied
        /// here, so any bounds on it are enforced elsewhere or not at all.
        /// </summary>
        Quantity IRobotArm.AccelerationFactor
        {
            get
            {
                Quantity _value;
                if (TryGetValue("AccelerationFactor", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// MaxIndex is int?. A found 0 returns 0, and only a false lookup gives null. A caller
        /// using it as a loop bound has to check HasValue before reading Value, or an
        /// InvalidOperationException follows.
        /// </summary>
        int? IMoveTarget.MaxIndex
        {
            get
            {
                int _value;
                if (TryGetValue("MaxIndex", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The key string keeps the abbreviated spelling of the property name. Nothing here
        /// compares this reading with PenDepthMax or any other depth limit.
        /// </summary>
        Quantity IMinPenetrationDepthTarget.MinNdlPenetrDepth
        {
            get
            {
                Quantity _value;
                if (TryGetValue("MinNdlPenetrDepth", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// "MaxVolume" is its own key, separate from ITool's "Volume" and ISmartSyringe's
        /// "SyringeVolume", so the three volume readings are independent of each other.
        /// </summary>
        Quantity IWellPlate.MaxVolume
        {
            get
            {
                Quantity _value;
                if (TryGetValue("MaxVolume", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// WipeOffOffset is read from a different key than CanWipeOff. An offset may be returned
        /// while CanWipeOff is false or null.
        /// </summary>
        EuclideanVector IWellPlate.WipeOffOffset
        {
            get
            {
                EuclideanVector _value;
                if (TryGetValue("WipeOffOffset", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns bool?. A found false returns false, and only a lookup reporting false returns
        /// null, so code should not use `CanWipeOff == true` and `CanWipeOff != false` as if they
        /// were the same test.
        /// </summary>
        bool? IWellPlate.CanWipeOff
        {
            get
            {
                bool _value;
                if (TryGetValue("CanWipeOff", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// A tray's free-text description, returned as found. Like every string getter here, it
        /// does not substitute an empty string for null.
        /// </summary>
        string ITray.Description
        {
            get
            {
                string _value;
                if (TryGetValue("Description", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The tray type comes back as a string name. It is not resolved to an ITrayType or any
        /// other object here.
        /// </summary>
        string ITray.TrayType
        {
            get
            {
                string _value;
                if (TryGetValue("TrayType", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// TrayVialTypeName and TrayVialTypeReference are separate keys. Nothing in this class
        /// checks that the name and the reference describe the same vial type.
        /// </summary>
        string ITray.TrayVialTypeName
        {
            get
            {
                string _value;
                if (TryGetValue("TrayVialTypeName", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The container is likewise read twice, once as a name here and once as a reference in
        /// TrayContainerReference. Either one can be null while the other is set.
        /// </summary>
        string ITray.TrayContainerName
        {
            get
            {
                string _value;
                if (TryGetValue("TrayContainerName", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Hands back the IModuleReference found under its key. Because an interface type accepts
        /// null, a found null and a key that was not found look the same to the caller.
        /// </summary>
        IModuleReference ITray.TrayContainerReference
        {
            get
            {
                IModuleReference _value;
                // References to other modules are returned as the stored IModuleReference, or null
                // when the key is absent. This getter does not resolve the referenced module.
                if (TryGetValue("TrayContainerReference", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The vial-type reference is returned as found, without looking up or checking the module
        /// it points to.
        /// </summary>
        IModuleReference ITray.TrayVialTypeReference
        {
            get
            {
                IModuleReference _value;
                if (TryGetValue("TrayVialTypeReference", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Worked case: an entry of 54 under "Count" returns 54. The result is never compared with
        /// SlotIndex here, so SlotIndex may be negative or beyond Count as far as this class is
        /// concerned.
        /// </summary>
        int? ITray.Count
        {
            get
            {
                int _value;
                // "Count" and "SlotIndex" are nullable, so a tray without these keys reports null
                // rather than 0. A caller indexing slots must check for null first.
                if (TryGetValue("Count", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// SlotIndex is int?, from its own key, and has no default of 0 when the key is not found.
        /// </summary>
        int? ITray.SlotIndex
        {
            get
            {
                int _value;
                if (TryGetValue("SlotIndex", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// SlotName is a separate key from SlotIndex, so a tray may report a name, an index, both
        /// or neither.
        /// </summary>
        string ITray.SlotName
        {
            get
            {
                string _value;
                if (TryGetValue("SlotName", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// A three-state teach flag. A tray with no "IsThreePointTaught" entry reports null, which
        /// a caller must not read as taught.
        /// </summary>
        bool? ITray.IsThreePointTaught
        {
            get
            {
                bool _value;
                if (TryGetValue("IsThreePointTaught", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// IStack exposes only this one reading in this class. It is a nullable bool from the
        /// "DrawerSensors" key.
        /// </summary>
        bool? IStack.DrawerSensors
        {
            get
            {
                bool _value;
                if (TryGetValue("DrawerSensors", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The maximum is returned as the Quantity found, with no conversion or clamping.
        /// </summary>
        Quantity ITemperatureControl.MaxTemperature
        {
            get
            {
                Quantity _value;
                // The minimum, maximum, standby, setpoint and actual temperatures are independent
                // keys. This class does not enforce any ordering between them, such as
                // MinTemperature being at most MaxTemperature.
                if (TryGetValue("MaxTemperature", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The minimum comes from its own key, so a caller wanting a range reads MinTemperature and
        /// MaxTemperature separately and must handle either being null.
        /// </summary>
        Quantity ITemperatureControl.MinTemperature
        {
            get
            {
                Quantity _value;
                if (TryGetValue("MinTemperature", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// StandbyTemperature is returned whether StandbyTempControl is true, false or null. The
        /// two readings are not linked here.
        /// </summary>
        Quantity ITemperatureControl.StandbyTemperature
        {
            get
            {
                Quantity _value;
                if (TryGetValue("StandbyTemperature", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The setpoint is independent of ActualTemperature, and no difference or in-range test
        /// between them is computed in this class.
        /// </summary>
        Quantity ITemperatureControl.TemperatureSetpoint
        {
            get
            {
                Quantity _value;
                if (TryGetValue("TemperatureSetpoint", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns bool?. A station with no "StandbyTempControl" entry reports null, not false.
        /// </summary>
        bool? ITemperatureControl.StandbyTempControl
        {
            get
            {
                bool _value;
                if (TryGetValue("StandbyTempControl", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ActualTemperature is read on every access from the "ActualTemperature" key. This class
        /// keeps no cached copy between reads.
        /// </summary>
        Quantity ITemperatureControl.ActualTemperature
        {
            get
            {
                Quantity _value;
                if (TryGetValue("ActualTemperature", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ITool's "Volume" key, distinct from "SyringeVolume" and "MaxVolume".
        /// </summary>
        Quantity ITool.Volume
        {
            get
            {
                Quantity _value;
                if (TryGetValue("Volume", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// "Length" is a separate key from "NeedleLength", so a tool's length and its needle length
        /// can differ, or one can be null.
        /// </summary>
        Quantity ITool.Length
        {
            get
            {
                Quantity _value;
                if (TryGetValue("Length", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ITool's view of the shared "Type" key, identical in body to the IInjector and
        /// IWashStation getters.
        /// </summary>
        string ITool.Type
        {
            get
            {
                string _value;
                if (TryGetValue("Type", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The location is a plain string, with no parsing into a position or slot here.
        /// </summary>
        string ITool.Location
        {
            get
            {
                string _value;
                if (TryGetValue("Location", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// BubbleFilter is a raw int?, and its value is not interpreted here.
        /// </summary>
        int? IToolLc.BubbleFilter
        {
            get
            {
                int _value;
                if (TryGetValue("BubbleFilter", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// BubbleDetectorEnabled is read from its own key and does not depend on whether
        /// BubbleFilter has a value.
        /// </summary>
        bool? IToolLc.BubbleDetectorEnabled
        {
            get
            {
                bool _value;
                if (TryGetValue("BubbleDetectorEnabled", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// One of the needle-length getters. All of them share the "NeedleLength" key, so a change
        /// to the key string has to be repeated in each.
        /// </summary>
        Quantity IToolFluid.NeedleLength
        {
            get
            {
                Quantity _value;
                // "NeedleLength" is read under four interfaces: IToolFluid, IToolNeedle,
                // ISmartSyringe and ISmartSpme. Any of them returns the same stored quantity.
                // Renaming the key in one getter only would leave that view returning null while
                // the others still answer.
                if (TryGetValue("NeedleLength", out _value))
                {
                    // The Quantity found is returned unchanged. Nothing here adds or subtracts any
                    // offset such as StandbyPositionOffset.
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the IModuleReference found for the syringe heater. Resolving it to a module is
        /// left to the caller.
        /// </summary>
        IModuleReference IToolGas.SyringeHeaterReference
        {
            get
            {
                IModuleReference _value;
                if (TryGetValue("SyringeHeaterReference", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// IToolFiber's view of "PhaseLength". It returns the same value that
        /// ISmartSpme.PhaseLength gives.
        /// </summary>
        Quantity IToolFiber.PhaseLength
        {
            get
            {
                Quantity _value;
                if (TryGetValue("PhaseLength", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// FiberLength is a different key from PhaseLength, and neither is derived from the other
        /// here.
        /// </summary>
        Quantity IToolFiber.FiberLength
        {
            get
            {
                Quantity _value;
                if (TryGetValue("FiberLength", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The offset is returned as a Quantity, exactly as found.
        /// </summary>
        Quantity IToolFiber.StandbyPositionOffset
        {
            get
            {
                Quantity _value;
                if (TryGetValue("StandbyPositionOffset", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The left and right alignment values use separate keys, so one head may report a value
        /// while the other reports null.
        /// </summary>
        Quantity IToolFiber.FiberAlignmentLeftHead
        {
            get
            {
                Quantity _value;
                if (TryGetValue("FiberAlignmentLeftHead", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The right-head counterpart of FiberAlignmentLeftHead, with the same lookup pattern and
        /// no cross-check between the two.
        /// </summary>
        Quantity IToolFiber.FiberAlignmentRightHead
        {
            get
            {
                Quantity _value;
                if (TryGetValue("FiberAlignmentRightHead", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// A raw int?, returned without mapping to any direction type.
        /// </summary>
        int? IToolFiber.FiberExposureDirection
        {
            get
            {
                int _value;
                if (TryGetValue("FiberExposureDirection", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// NeedsFiberAlignment is read from its own key. It is not inferred from whether the left
        /// or right alignment values are present.
        /// </summary>
        bool? IToolFiber.NeedsFiberAlignment
        {
            get
            {
                bool _value;
                if (TryGetValue("NeedsFiberAlignment", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// IToolNeedle's view of the shared "NeedleLength" key.
        /// </summary>
        Quantity IToolNeedle.NeedleLength
        {
            get
            {
                Quantity _value;
                if (TryGetValue("NeedleLength", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The transfer tube volume is a Quantity read from its own key. It is not added to any
        /// other volume here.
        /// </summary>
        Quantity IToolDilutor.TransferTubeVolume
        {
            get
            {
                Quantity _value;
                if (TryGetValue("TransferTubeVolume", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The park station is given by name as a string. It is not resolved to an IParkStation
        /// object.
        /// </summary>
        string IParkSlot.ParkStationName
        {
            get
            {
                string _value;
                if (TryGetValue("ParkStationName", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The parked tool is an IModuleReference. A null result means either the key was not found
        /// or the entry held null.
        /// </summary>
        IModuleReference IParkSlot.Tool
        {
            get
            {
                IModuleReference _value;
                if (TryGetValue("Tool", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// IDilutorValve's port count, read from the key that ISelectorValve.NumberOfPorts also
        /// reads.
        /// </summary>
        int? IDilutorValve.NumberOfPorts
        {
            get
            {
                int _value;
                if (TryGetValue("NumberOfPorts", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// IDilutorValve's view of "SwitchTime", one of the three getters on that key.
        /// </summary>
        Quantity IDilutorValve.SwitchTime
        {
            get
            {
                Quantity _value;
                if (TryGetValue("SwitchTime", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Port numbers are raw int? values. For example, if NumberOfPorts gives 6 and
        /// ToolPositionPort gives 9, both are returned as found, because nothing here checks a port
        /// against the count.
        /// </summary>
        int? IDilutorValve.ToolPositionPort
        {
            get
            {
                int _value;
                if (TryGetValue("ToolPositionPort", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// HomePositionPort is independent of ToolPositionPort. Both may hold the same number.
        /// </summary>
        int? IDilutorValve.HomePositionPort
        {
            get
            {
                int _value;
                if (TryGetValue("HomePositionPort", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The current port is read from the "CurrentPositionPort" key on each access, with no
        /// caching in this class.
        /// </summary>
        int? IDilutorValve.CurrentPositionPort
        {
            get
            {
                int _value;
                if (TryGetValue("CurrentPositionPort", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Another port number with no range check, read from its own key.
        /// </summary>
        int? IDilutorValve.PlungerHomingPositionPort
        {
            get
            {
                int _value;
                if (TryGetValue("PlungerHomingPositionPort", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// IAttachable's only reading here, a Quantity height.
        /// </summary>
        Quantity IAttachable.Height
        {
            get
            {
                Quantity _value;
                if (TryGetValue("Height", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Centrifuge readings mix types: speed and rotor temperature are Quantity values, while
        /// g-force is a plain int?.
        /// </summary>
        Quantity ICentrifuge.ActualSpeed
        {
            get
            {
                Quantity _value;
                if (TryGetValue("ActualSpeed", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns int?. A found 0 returns 0, and a key that is not found returns null.
        /// </summary>
        int? ICentrifuge.ActualGForce
        {
            get
            {
                int _value;
                if (TryGetValue("ActualGForce", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The rotor temperature key is separate from the ITemperatureControl temperature keys, so
        /// these values do not mirror each other.
        /// </summary>
        Quantity ICentrifuge.ActualRotorTemperature
        {
            get
            {
                Quantity _value;
                if (TryGetValue("ActualRotorTemperature", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ToolEepromAccess and HasSmartInterface are separate bool? keys. One being true does not
        /// set the other.
        /// </summary>
        bool? IToolControl.ToolEepromAccess
        {
            get
            {
                bool _value;
                if (TryGetValue("ToolEepromAccess", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// A three-state flag. Null means the key was not found, not that the tool lacks the
        /// interface.
        /// </summary>
        bool? IToolControl.HasSmartInterface
        {
            get
            {
                bool _value;
                if (TryGetValue("HasSmartInterface", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The mounting state comes back as raw int?, separate from IToolSmartObject.IsMounted.
        /// </summary>
        int? IToolControl.ToolMountingState
        {
            get
            {
                int _value;
                // The mounting state is a plain int. Its meaning is not defined in this class.
                if (TryGetValue("ToolMountingState", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// IsMounted is read from its own key and is not derived from ToolMountingState.
        /// </summary>
        bool? IToolSmartObject.IsMounted
        {
            get
            {
                bool _value;
                if (TryGetValue("IsMounted", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// DataRevision is a string, returned as found, with no version comparison here.
        /// </summary>
        string IToolSmartObject.DataRevision
        {
            get
            {
                string _value;
                if (TryGetValue("DataRevision", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// BrandingID is a raw int? code, not mapped to a name here.
        /// </summary>
        int? IToolSmartObject.BrandingID
        {
            get
            {
                int _value;
                if (TryGetValue("BrandingID", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The manufacturer is returned as the stored string.
        /// </summary>
        string IToolSmartObject.Manufacturer
        {
            get
            {
                string _value;
                if (TryGetValue("Manufacturer", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The product number is a string, so leading zeros or letters survive unchanged.
        /// </summary>
        string IToolSmartObject.ProductNumber
        {
            get
            {
                string _value;
                if (TryGetValue("ProductNumber", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The lot is a string key with no format check.
        /// </summary>
        string IToolSmartObject.Lot
        {
            get
            {
                string _value;
                if (TryGetValue("Lot", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The manufacturing date is a string, not a DateTime, and is not parsed here.
        /// </summary>
        string IToolSmartObject.ManufacturingDate
        {
            get
            {
                string _value;
                if (TryGetValue("ManufacturingDate", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        string IToolSmartObject.FirstUsageDate
        {
            get
            {
                string _value;
                // Dates are returned as stored strings, with no parsing here. "FirstUsageDate" and
                // "FirstUsageDateIso" are separate keys, and either may be null on its own.
                if (TryGetValue("FirstUsageDate", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The ISO-form key is looked up separately. Its text is not produced from FirstUsageDate
        /// here, so the two strings may disagree.
        /// </summary>
        string IToolSmartObject.FirstUsageDateIso
        {
            get
            {
                string _value;
                if (TryGetValue("FirstUsageDateIso", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// LastUsageDate is a string, like FirstUsageDate, and is not compared with it.
        /// </summary>
        string IToolSmartObject.LastUsageDate
        {
            get
            {
                string _value;
                if (TryGetValue("LastUsageDate", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The ISO counterpart of LastUsageDate, from its own key.
        /// </summary>
        string IToolSmartObject.LastUsageDateIso
        {
            get
            {
                string _value;
                if (TryGetValue("LastUsageDateIso", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ExpiryDuration is int? and is returned as found.
        /// </summary>
        int? IToolSmartObject.ExpiryDuration
        {
            get
            {
                int _value;
                // The expiry and stroke counters ("ExpiryDuration", "ExpiredDays",
                // "DaysTillExpiry", "StrokesCount", "MaximumStrokesCount", "StrokesAboveMaximum",
                // "RemainingStrokes") are each read as stored. No value is derived from the others
                // here, so they are not checked for consistency with each other.
                if (TryGetValue("ExpiryDuration", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ExpiredDays is not computed from ExpiryDuration and the usage dates. It is just the int
        /// found under its key.
        /// </summary>
        int? IToolSmartObject.ExpiredDays
        {
            get
            {
                int _value;
                if (TryGetValue("ExpiredDays", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// DaysTillExpiry is read independently. For example, ExpiredDays 3 and DaysTillExpiry 10
        /// would both be returned as found.
        /// </summary>
        int? IToolSmartObject.DaysTillExpiry
        {
            get
            {
                int _value;
                if (TryGetValue("DaysTillExpiry", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Worked case: StrokesCount 1200 and MaximumStrokesCount 1000 are each returned as found.
        /// StrokesAboveMaximum is not computed as 200 here, but comes from its own key.
        /// </summary>
        int? IToolSmartObject.StrokesCount
        {
            get
            {
                int _value;
                if (TryGetValue("StrokesCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The maximum is a plain int? and is not used to bound StrokesCount in this class.
        /// </summary>
        int? IToolSmartObject.MaximumStrokesCount
        {
            get
            {
                int _value;
                if (TryGetValue("MaximumStrokesCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Read as stored, so it may be null even when both StrokesCount and MaximumStrokesCount
        /// have values.
        /// </summary>
        int? IToolSmartObject.StrokesAboveMaximum
        {
            get
            {
                int _value;
                if (TryGetValue("StrokesAboveMaximum", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// RemainingStrokes is not computed as maximum minus count. A caller needing consistency
        /// must compute it from the other readings.
        /// </summary>
        int? IToolSmartObject.RemainingStrokes
        {
            get
            {
                int _value;
                if (TryGetValue("RemainingStrokes", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The coupling count is a raw int? counter, with null when the key is not found.
        /// </summary>
        int? IToolSmartObject.CouplingCount
        {
            get
            {
                int _value;
                if (TryGetValue("CouplingCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The vial and injector penetration counts use separate keys, and neither adds into the
        /// other.
        /// </summary>
        int? IToolSmartObject.VialPenetrationCount
        {
            get
            {
                int _value;
                if (TryGetValue("VialPenetrationCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// InjectorPenetrationCount is returned as found, with no tie to VialPenetrationCount.
        /// </summary>
        int? IToolSmartObject.InjectorPenetrationCount
        {
            get
            {
                int _value;
                if (TryGetValue("InjectorPenetrationCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The two user descriptions are separate string keys, and either may be null alone.
        /// </summary>
        string IToolSmartObject.UserDescription1
        {
            get
            {
                string _value;
                if (TryGetValue("UserDescription1", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The second user description follows the same lookup pattern as the first.
        /// </summary>
        string IToolSmartObject.UserDescription2
        {
            get
            {
                string _value;
                if (TryGetValue("UserDescription2", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// SamplesCount is an int? counter. It is not combined with RemainingSamples here.
        /// </summary>
        int? IToolSmartObject.SamplesCount
        {
            get
            {
                int _value;
                if (TryGetValue("SamplesCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        Quantity IToolSmartObject.PercentRemainingDays
        {
            get
            {
                Quantity _value;
                // Percentages and wear are read as Quantity, not as a number, so any unit carried
                // with the value is kept as stored.
                if (TryGetValue("PercentRemainingDays", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The remaining-samples percentage is a Quantity and is not derived from RemainingSamples
        /// or SamplesCount.
        /// </summary>
        Quantity IToolSmartObject.PercentRemainingSamples
        {
            get
            {
                Quantity _value;
                if (TryGetValue("PercentRemainingSamples", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// WearLevel is returned as the Quantity found, with no scale check.
        /// </summary>
        Quantity IToolSmartObject.WearLevel
        {
            get
            {
                Quantity _value;
                if (TryGetValue("WearLevel", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// RemainingSamples is a plain int?, separate from PercentRemainingSamples. For example, 40
        /// here and a percentage of 20 could both be returned without any check between them.
        /// </summary>
        int? IToolSmartObject.RemainingSamples
        {
            get
            {
                int _value;
                if (TryGetValue("RemainingSamples", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Worked case: a lookup reporting true with 2.5 returns 2.5. The value is not computed
        /// from StrokesCount divided by SamplesCount, so it can differ from that ratio.
        /// </summary>
        double? IToolSmartObject.AverageStrokesPerSample
        {
            get
            {
                double _value;
                // This is the only double-typed reading in the class. The lookup is requested as
                // double, so the key must be retrievable under that type or the getter yields
                // null.
                if (TryGetValue("AverageStrokesPerSample", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The syringe status is raw int?, returned as found.
        /// </summary>
        int? ISmartSyringe.SyringeStatus
        {
            get
            {
                int _value;
                // The status and type codes "SyringeStatus", "BodyType", "NeedleFlangeType",
                // "NeedleCoating", "PointStyle" and "PlungerTip" are returned as raw ints, with no
                // mapping done here.
                if (TryGetValue("SyringeStatus", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// StrokesDistance is a Quantity from its own key, unrelated to StrokesCount here.
        /// </summary>
        Quantity ISmartSyringe.StrokesDistance
        {
            get
            {
                Quantity _value;
                if (TryGetValue("StrokesDistance", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ReplacementPlunger is read as int? and not mapped to any enum.
        /// </summary>
        int? ISmartSyringe.ReplacementPlunger
        {
            get
            {
                int _value;
                if (TryGetValue("ReplacementPlunger", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// FastInjectionCount is an int? counter returned as found.
        /// </summary>
        int? ISmartSyringe.FastInjectionCount
        {
            get
            {
                int _value;
                if (TryGetValue("FastInjectionCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        string ISmartSyringe.TempBelow50
        {
            get
            {
                string _value;
                // Each temperature band is read as two separate keys: this string one and the
                // matching "…Sec" int one. Nothing here ties the two together, so one may be
                // present while the other is null.
                if (TryGetValue("TempBelow50", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Worked case: a lookup reporting true with 90 returns 90. The string reading TempBelow50
        /// is not produced from this number, so the two can disagree.
        /// </summary>
        int? ISmartSyringe.TempBelow50Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempBelow50Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of the middle-low band, from its own key.
        /// </summary>
        string ISmartSyringe.TempBetween50_100
        {
            get
            {
                string _value;
                if (TryGetValue("TempBetween50_100", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The seconds side of the same band, returned as int?.
        /// </summary>
        int? ISmartSyringe.TempBetween50_100Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempBetween50_100Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of the middle-high band, looked up independently of its seconds
        /// counterpart.
        /// </summary>
        string ISmartSyringe.TempBetween100_150
        {
            get
            {
                string _value;
                if (TryGetValue("TempBetween100_150", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Seconds for that band, as int?. Null when the key is not found.
        /// </summary>
        int? ISmartSyringe.TempBetween100_150Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempBetween100_150Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of the top band.
        /// </summary>
        string ISmartSyringe.TempAbove150
        {
            get
            {
                string _value;
                if (TryGetValue("TempAbove150", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Seconds for the top band. The band seconds are not summed anywhere in this class.
        /// </summary>
        int? ISmartSyringe.TempAbove150Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempAbove150Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// BottomSenseCount is a counter from its own key and is not tied to the BottomSense flag.
        /// </summary>
        int? ISmartSyringe.BottomSenseCount
        {
            get
            {
                int _value;
                if (TryGetValue("BottomSenseCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// SyringeVolume is a Quantity separate from ITool.Volume, so the tool view and the smart
        /// syringe view can report different volumes.
        /// </summary>
        Quantity ISmartSyringe.SyringeVolume
        {
            get
            {
                Quantity _value;
                if (TryGetValue("SyringeVolume", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// BodyOnly is a three-state flag. A null result does not mean false.
        /// </summary>
        bool? ISmartSyringe.BodyOnly
        {
            get
            {
                bool _value;
                if (TryGetValue("BodyOnly", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// BodyType is a raw int? code.
        /// </summary>
        int? ISmartSyringe.BodyType
        {
            get
            {
                int _value;
                if (TryGetValue("BodyType", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// NeedleFlangeType is a raw int? code.
        /// </summary>
        int? ISmartSyringe.NeedleFlangeType
        {
            get
            {
                int _value;
                if (TryGetValue("NeedleFlangeType", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// NeedleCoating is a raw int? code.
        /// </summary>
        int? ISmartSyringe.NeedleCoating
        {
            get
            {
                int _value;
                if (TryGetValue("NeedleCoating", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ISmartSyringe's view of the shared "NeedleLength" key.
        /// </summary>
        Quantity ISmartSyringe.NeedleLength
        {
            get
            {
                Quantity _value;
                if (TryGetValue("NeedleLength", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// PointStyle is a raw int? code.
        /// </summary>
        int? ISmartSyringe.PointStyle
        {
            get
            {
                int _value;
                if (TryGetValue("PointStyle", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// PlungerTip is a raw int? code, the last of the syringe type codes.
        /// </summary>
        int? ISmartSyringe.PlungerTip
        {
            get
            {
                int _value;
                if (TryGetValue("PlungerTip", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ScaleLength is a Quantity from its own key, unrelated to NeedleLength here.
        /// </summary>
        Quantity ISmartSyringe.ScaleLength
        {
            get
            {
                Quantity _value;
                if (TryGetValue("ScaleLength", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The gauge is a string, not a number, so it is returned exactly as found, including any
        /// letters.
        /// </summary>
        string ISmartSyringe.Gauge
        {
            get
            {
                string _value;
                if (TryGetValue("Gauge", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The outer diameter is read from its own key and not compared with NeedleInnerDia.
        /// </summary>
        Quantity ISmartSyringe.NeedleOutDia
        {
            get
            {
                Quantity _value;
                if (TryGetValue("NeedleOutDia", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The inner diameter is a Quantity. No check that it is smaller than NeedleOutDia is made
        /// here.
        /// </summary>
        Quantity ISmartSyringe.NeedleInnerDia
        {
            get
            {
                Quantity _value;
                if (TryGetValue("NeedleInnerDia", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// PenDepthMax is shared with ISmartSpme and is not compared with MinNdlPenetrDepth.
        /// </summary>
        Quantity ISmartSyringe.PenDepthMax
        {
            get
            {
                Quantity _value;
                if (TryGetValue("PenDepthMax", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The maximum penetration velocity comes from its own key.
        /// </summary>
        Quantity ISmartSyringe.PenVelMax
        {
            get
            {
                Quantity _value;
                if (TryGetValue("PenVelMax", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The default velocity is not clamped to PenVelMax. Each is returned as found.
        /// </summary>
        Quantity ISmartSyringe.PenVelDef
        {
            get
            {
                Quantity _value;
                if (TryGetValue("PenVelDef", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// BottomSense is a bool? flag, independent of BottomSenseCount.
        /// </summary>
        bool? ISmartSyringe.BottomSense
        {
            get
            {
                bool _value;
                if (TryGetValue("BottomSense", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// AspirateMax and AspirateDef come from separate keys, with no check that the default
        /// stays within the maximum.
        /// </summary>
        Quantity ISmartSyringe.AspirateMax
        {
            get
            {
                Quantity _value;
                if (TryGetValue("AspirateMax", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The default aspirate value is returned as found.
        /// </summary>
        Quantity ISmartSyringe.AspirateDef
        {
            get
            {
                Quantity _value;
                if (TryGetValue("AspirateDef", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The aspirate delay default is a Quantity from its own key.
        /// </summary>
        Quantity ISmartSyringe.AspirateDelayDef
        {
            get
            {
                Quantity _value;
                if (TryGetValue("AspirateDelayDef", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// DispenseMax, like AspirateMax, is independent of its default.
        /// </summary>
        Quantity ISmartSyringe.DispenseMax
        {
            get
            {
                Quantity _value;
                if (TryGetValue("DispenseMax", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The default dispense value, with no clamping.
        /// </summary>
        Quantity ISmartSyringe.DispenseDef
        {
            get
            {
                Quantity _value;
                if (TryGetValue("DispenseDef", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The dispense delay default, a Quantity returned as found.
        /// </summary>
        Quantity ISmartSyringe.DispenseDelayDef
        {
            get
            {
                Quantity _value;
                if (TryGetValue("DispenseDelayDef", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The fill stroke count default is a plain int?, while the matching volume default is a
        /// Quantity. They are not derived from each other.
        /// </summary>
        int? ISmartSyringe.FillStrokesCountDef
        {
            get
            {
                int _value;
                if (TryGetValue("FillStrokesCountDef", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// FillStrokesVolDef is read from its own key.
        /// </summary>
        Quantity ISmartSyringe.FillStrokesVolDef
        {
            get
            {
                Quantity _value;
                if (TryGetValue("FillStrokesVolDef", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// GasInletPosition is a Quantity, not a EuclideanVector like the robot arm positions.
        /// </summary>
        Quantity ISmartSyringe.GasInletPosition
        {
            get
            {
                Quantity _value;
                if (TryGetValue("GasInletPosition", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The syringe serial number is a string key, distinct from "SpmeFiberSerialNumber".
        /// </summary>
        string ISmartSyringe.SyringeSerialNumber
        {
            get
            {
                string _value;
                if (TryGetValue("SyringeSerialNumber", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// SpmeStatus is a raw int?, separate from SyringeStatus, so the two status codes do not
        /// mirror each other.
        /// </summary>
        int? ISmartSpme.SpmeStatus
        {
            get
            {
                int _value;
                if (TryGetValue("SpmeStatus", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        Quantity ISmartSpme.PhaseLength
        {
            get
            {
                Quantity _value;
                // "PhaseLength" is also read by IToolFiber.PhaseLength, so the fibre tool view and
                // the smart SPME view share one value.
                if (TryGetValue("PhaseLength", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        string ISmartSpme.Gauge
        {
            get
            {
                string _value;
                // "Gauge" is shared with ISmartSyringe.Gauge, and "NeedleOutDia", "PenDepthMax",
                // "PenVelMax" and "PenVelDef" are likewise shared between ISmartSyringe and
                // ISmartSpme. Both views see one stored value per key.
                if (TryGetValue("Gauge", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// HeadColour is a string key used only by ISmartSpme here.
        /// </summary>
        string ISmartSpme.HeadColour
        {
            get
            {
                string _value;
                if (TryGetValue("HeadColour", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ISmartSpme's view of "NeedleOutDia". No NeedleInnerDia counterpart is read under this
        /// interface.
        /// </summary>
        Quantity ISmartSpme.NeedleOutDia
        {
            get
            {
                Quantity _value;
                if (TryGetValue("NeedleOutDia", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ISmartSpme's view of the shared "NeedleLength" key.
        /// </summary>
        Quantity ISmartSpme.NeedleLength
        {
            get
            {
                Quantity _value;
                if (TryGetValue("NeedleLength", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ISmartSpme's view of "PenDepthMax".
        /// </summary>
        Quantity ISmartSpme.PenDepthMax
        {
            get
            {
                Quantity _value;
                if (TryGetValue("PenDepthMax", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ISmartSpme's view of "PenVelMax".
        /// </summary>
        Quantity ISmartSpme.PenVelMax
        {
            get
            {
                Quantity _value;
                if (TryGetValue("PenVelMax", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ISmartSpme's view of "PenVelDef".
        /// </summary>
        Quantity ISmartSpme.PenVelDef
        {
            get
            {
                Quantity _value;
                if (TryGetValue("PenVelDef", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// TotalPhasesVolume is read from its own key. It is not computed as the sum of
        /// InnerPhaseVolume, MiddlePhaseVolume and OuterPhaseVolume, so the total may differ from
        /// that sum or be null while the parts are set.
        /// </summary>
        Quantity ISmartSpme.TotalPhasesVolume
        {
            get
            {
                Quantity _value;
                if (TryGetValue("TotalPhasesVolume", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Each of the inner, middle and outer phases has a name, thickness, surface and volume,
        /// each under a separate key with its own null result.
        /// </summary>
        string ISmartSpme.InnerPhase
        {
            get
            {
                string _value;
                if (TryGetValue("InnerPhase", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The inner phase thickness is a Quantity returned as found.
        /// </summary>
        Quantity ISmartSpme.InnerPhaseThickness
        {
            get
            {
                Quantity _value;
                if (TryGetValue("InnerPhaseThickness", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The inner phase surface is read independently of its thickness.
        /// </summary>
        Quantity ISmartSpme.InnerPhaseSurface
        {
            get
            {
                Quantity _value;
                if (TryGetValue("InnerPhaseSurface", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The inner phase volume is not derived from thickness or surface here.
        /// </summary>
        Quantity ISmartSpme.InnerPhaseVolume
        {
            get
            {
                Quantity _value;
                if (TryGetValue("InnerPhaseVolume", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The middle phase name is a string. It may be null while the middle phase measurements
        /// are set.
        /// </summary>
        string ISmartSpme.MiddlePhase
        {
            get
            {
                string _value;
                if (TryGetValue("MiddlePhase", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The middle phase thickness, from its own key.
        /// </summary>
        Quantity ISmartSpme.MiddlePhaseThickness
        {
            get
            {
                Quantity _value;
                if (TryGetValue("MiddlePhaseThickness", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The middle phase surface, from its own key.
        /// </summary>
        Quantity ISmartSpme.MiddlePhaseSurface
        {
            get
            {
                Quantity _value;
                if (TryGetValue("MiddlePhaseSurface", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The middle phase volume, from its own key.
        /// </summary>
        Quantity ISmartSpme.MiddlePhaseVolume
        {
            get
            {
                Quantity _value;
                if (TryGetValue("MiddlePhaseVolume", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The outer phase name, a string returned as found.
        /// </summary>
        string ISmartSpme.OuterPhase
        {
            get
            {
                string _value;
                if (TryGetValue("OuterPhase", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The outer phase thickness, from its own key.
        /// </summary>
        Quantity ISmartSpme.OuterPhaseThickness
        {
            get
            {
                Quantity _value;
                if (TryGetValue("OuterPhaseThickness", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The outer phase surface, from its own key.
        /// </summary>
        Quantity ISmartSpme.OuterPhaseSurface
        {
            get
            {
                Quantity _value;
                if (TryGetValue("OuterPhaseSurface", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The outer phase volume, from its own key.
        /// </summary>
        Quantity ISmartSpme.OuterPhaseVolume
        {
            get
            {
                Quantity _value;
                if (TryGetValue("OuterPhaseVolume", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// FiberCoreType is a raw int? code, not mapped here.
        /// </summary>
        int? ISmartSpme.FiberCoreType
        {
            get
            {
                int _value;
                if (TryGetValue("FiberCoreType", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// CondTempMin, CondTempMax and RecomCondTemp are separate keys. The recommended value is
        /// not checked to fall between the minimum and maximum.
        /// </summary>
        Quantity ISmartSpme.CondTempMin
        {
            get
            {
                Quantity _value;
                if (TryGetValue("CondTempMin", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The maximum conditioning temperature is returned as found.
        /// </summary>
        Quantity ISmartSpme.CondTempMax
        {
            get
            {
                Quantity _value;
                if (TryGetValue("CondTempMax", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The recommended conditioning temperature is returned as found.
        /// </summary>
        Quantity ISmartSpme.RecomCondTemp
        {
            get
            {
                Quantity _value;
                if (TryGetValue("RecomCondTemp", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// TempAboveMax is a flag read independently of TempAboveMaxValue and
        /// TempAboveMaxDurationSec. The flag can be null while both of those have values.
        /// </summary>
        bool? ISmartSpme.TempAboveMax
        {
            get
            {
                bool _value;
                if (TryGetValue("TempAboveMax", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The temperature value is a Quantity from its own key and is not compared with
        /// CondTempMax here.
        /// </summary>
        Quantity ISmartSpme.TempAboveMaxValue
        {
            get
            {
                Quantity _value;
                if (TryGetValue("TempAboveMaxValue", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The seconds form of the over-maximum duration, as int?.
        /// </summary>
        int? ISmartSpme.TempAboveMaxDurationSec
        {
            get
            {
                int _value;
                if (TryGetValue("TempAboveMaxDurationSec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        string ISmartSpme.TempAboveMaxDuration
        {
            get
            {
                string _value;
                // As with the syringe temperature bands, each SPME duration comes as a separate
                // string key and a "…Sec" int key that are looked up independently.
                if (TryGetValue("TempAboveMaxDuration", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The injection duration is read twice: seconds as int? here and text in
        /// InjectionDuration.
        /// </summary>
        int? ISmartSpme.InjectionDurationSec
        {
            get
            {
                int _value;
                if (TryGetValue("InjectionDurationSec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The text form of the injection duration, from its own key.
        /// </summary>
        string ISmartSpme.InjectionDuration
        {
            get
            {
                string _value;
                if (TryGetValue("InjectionDuration", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The conditioning duration in the injector, seconds form.
        /// </summary>
        int? ISmartSpme.InjectorConditioningDurationSec
        {
            get
            {
                int _value;
                if (TryGetValue("InjectorConditioningDurationSec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The text form of the injector conditioning duration, looked up separately from the
        /// seconds form.
        /// </summary>
        string ISmartSpme.InjectorConditioningDuration
        {
            get
            {
                string _value;
                if (TryGetValue("InjectorConditioningDuration", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        int? ISmartSpme.TempBelow250Sec
        {
            get
            {
                int _value;
                // The SPME band keys carry their limits in the key names. A new band needs both
                // its string and "…Sec" getters added with matching names.
                if (TryGetValue("TempBelow250Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of the lowest SPME band.
        /// </summary>
        string ISmartSpme.TempBelow250
        {
            get
            {
                string _value;
                if (TryGetValue("TempBelow250", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Seconds for the next band.
        /// </summary>
        int? ISmartSpme.TempBetween250_265Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempBetween250_265Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of that band.
        /// </summary>
        string ISmartSpme.TempBetween250_265
        {
            get
            {
                string _value;
                if (TryGetValue("TempBetween250_265", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Seconds for the following band.
        /// </summary>
        int? ISmartSpme.TempBetween265_280Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempBetween265_280Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of that band.
        /// </summary>
        string ISmartSpme.TempBetween265_280
        {
            get
            {
                string _value;
                if (TryGetValue("TempBetween265_280", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Seconds for the following band.
        /// </summary>
        int? ISmartSpme.TempBetween280_295Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempBetween280_295Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of that band.
        /// </summary>
        string ISmartSpme.TempBetween280_295
        {
            get
            {
                string _value;
                if (TryGetValue("TempBetween280_295", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Seconds for the following band.
        /// </summary>
        int? ISmartSpme.TempBetween295_310Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempBetween295_310Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of that band.
        /// </summary>
        string ISmartSpme.TempBetween295_310
        {
            get
            {
                string _value;
                if (TryGetValue("TempBetween295_310", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Seconds for the following band.
        /// </summary>
        int? ISmartSpme.TempBetween310_325Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempBetween310_325Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of that band.
        /// </summary>
        string ISmartSpme.TempBetween310_325
        {
            get
            {
                string _value;
                if (TryGetValue("TempBetween310_325", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Seconds for the top band.
        /// </summary>
        int? ISmartSpme.TempAbove325Sec
        {
            get
            {
                int _value;
                if (TryGetValue("TempAbove325Sec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The string side of the top band.
        /// </summary>
        string ISmartSpme.TempAbove325
        {
            get
            {
                string _value;
                if (TryGetValue("TempAbove325", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// Worked case: band seconds of 100, 200 and 300 do not make this return 600. The total
        /// comes from its own key, and nothing here adds the bands up.
        /// </summary>
        int? ISmartSpme.TotalConditioningDurationSec
        {
            get
            {
                int _value;
                if (TryGetValue("TotalConditioningDurationSec", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The text form of the total conditioning duration.
        /// </summary>
        string ISmartSpme.TotalConditioningDuration
        {
            get
            {
                string _value;
                if (TryGetValue("TotalConditioningDuration", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// ImmersionExtractionCount is an int? counter returned as found.
        /// </summary>
        int? ISmartSpme.ImmersionExtractionCount
        {
            get
            {
                int _value;
                if (TryGetValue("ImmersionExtractionCount", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The SPME fibre serial number is a string key, separate from "SyringeSerialNumber".
        /// </summary>
        string ISmartSpme.SpmeFiberSerialNumber
        {
            get
            {
                string _value;
                if (TryGetValue("SpmeFiberSerialNumber", out _value))
                {
                    return _value;
                }
                return null;
            }
        }

        /// <summary>
        /// The only reading exposed through IToolTMOGasbench here. It returns int? from the
        /// "NeedleMode" key, or null when the lookup reports false.
        /// </summary>
        int? IToolTMOGasbench.NeedleMode
        {
            get
            {
                int _value;
                // "NeedleMode" is an int read as stored, with no range check here.
                if (TryGetValue("NeedleMode", out _value))
                {
                    return _value;
                }
                return null;
            }
        }
    }
}
