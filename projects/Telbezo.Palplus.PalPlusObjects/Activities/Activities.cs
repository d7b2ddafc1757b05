namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	using System;
	using System.Diagnostics;

    /// <summary>
    /// Represents the StopCentrifugeUtility activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StopCentrifugeUtility")]
    public class StopCentrifugeUtility : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StopCentrifugeUtility"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal StopCentrifugeUtility(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StopCentrifugeUtility"/> class.
        /// </summary>
        public StopCentrifugeUtility()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                // The name comes from the attribute string, not from the class identifier.
                // Renaming the class leaves TypeName unchanged, and editing the attribute string
                // changes the type name the activity is known by.
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads the ModelObject attribute by reflection on every call, with no caching,
                // and looks only at this class, not at base classes. Indexing [0] assumes the
                // attribute is present. If it is removed from the class, this throws
                // IndexOutOfRangeException instead of returning null. The cast holds because
                // GetCustomAttributes with an attribute type returns an array of that type.
                return ((ModelObjectAttribute[])typeof(StopCentrifugeUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// MachineObject
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
				// The key "machineObject" starts with a lower-case letter, unlike keys such as
				// "Target" in other activities. The key must match the stored parameter name
				// exactly, so keep its casing as it is. Each read builds a new accessor, and this
				// class holds no parameter state of its own.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }

    /// <summary>
    /// Represents the CheckSlotPositionUtility activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CheckSlotPositionUtility")]
    public class CheckSlotPositionUtility : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckSlotPositionUtility"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal CheckSlotPositionUtility(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckSlotPositionUtility"/> class.
        /// </summary>
        public CheckSlotPositionUtility()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(CheckSlotPositionUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// MachineObject
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
				// Same lower-case "machineObject" key as in the other utility activities. Renaming
				// the property does not rename the stored parameter.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

        /// <summary>
        /// RobotArm
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> RobotArm
        {
            get
            {
				// The key is "robotArm" in lower case, while the property is RobotArm. Only the
				// string decides which parameter is read or written.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "robotArm");
            }
        }
    }

    /// <summary>
    /// Represents the PickToolAdapter activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PickToolAdapter")]
    public class PickToolAdapter : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PickToolAdapter"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal PickToolAdapter(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PickToolAdapter"/> class.
        /// </summary>
        public PickToolAdapter()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(PickToolAdapter).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// ToolAdapter
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> ToolAdapter
        {
            get
            {
				// Here the key "ToolAdapter" starts with an upper-case letter. It is the exact
				// name of the stored parameter.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "ToolAdapter");
            }
        }
    }

    /// <summary>
    /// Represents the StopBubbleDetector activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StopBubbleDetector")]
    public class StopBubbleDetector : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StopBubbleDetector"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal StopBubbleDetector(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StopBubbleDetector"/> class.
        /// </summary>
        public StopBubbleDetector()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(StopBubbleDetector).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// Number of level changes in the liquid that is expcted before stopping the detection of liquids.
        /// </summary>
        public ParameterAccessor<int> NumberOfExcpectedLevelChanges
        {
            get
            {
				// The key keeps the spelling "NumberOfExcpectedLevelChanges" exactly as written.
				// Correcting it here alone would point the accessor at a different parameter name.
				return new ParameterAccessor<int>(this, "NumberOfExcpectedLevelChanges");
            }
        }

        /// <summary>
        /// Filter the bubbles before checking liquid level changes
        /// </summary>
        public ParameterAccessor<int> BubbleFilter
        {
            get
            {
				// The filter is carried as an int. This class puts no range on it.
				return new ParameterAccessor<int>(this, "BubbleFilter");
            }
        }

        /// <summary>
        /// Parameter to check if a comparison must happen between found level change and a predifined volume
        /// </summary>
        public ParameterAccessor<int> CompareOption
        {
            get
            {
				// An int flag that decides whether the found level change is compared with a
				// predefined volume. This class does not check which values are allowed.
				return new ParameterAccessor<int>(this, "CompareOption");
            }
        }
    }

    /// <summary>
    /// Represents the CalibratePlunger activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CalibratePlunger")]
    public class CalibratePlunger : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibratePlunger"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal CalibratePlunger(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibratePlunger"/> class.
        /// </summary>
        public CalibratePlunger()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(CalibratePlunger).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// CalibrationMode
        /// </summary>
        public ParameterAccessor<int> CalibrationMode
        {
            get
            {
				// The mode is a plain int, and this class sets no valid range.
				return new ParameterAccessor<int>(this, "CalibrationMode");
            }
        }
    }

    /// <summary>
    /// Represents the PrimeDilutorUtility activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PrimeDilutorUtility")]
    public class PrimeDilutorUtility : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrimeDilutorUtility"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal PrimeDilutorUtility(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrimeDilutorUtility"/> class.
        /// </summary>
        public PrimeDilutorUtility()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(PrimeDilutorUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// MachineObject
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

        /// <summary>
        /// SolventPort
        /// </summary>
        public ParameterAccessor<int> SolventPort
        {
            get
            {
				// The port is an int index. Nothing here checks it against the ports the dilutor
				// has.
				return new ParameterAccessor<int>(this, "SolventPort");
            }
        }

        /// <summary>
        /// Volume
        /// </summary>
        public ParameterAccessor<double> Volume
        {
            get
            {
				// A double with no unit or bounds set in this class.
				return new ParameterAccessor<double>(this, "Volume");
            }
        }

        /// <summary>
        /// RobotArm
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> RobotArm
        {
            get
            {
				// Lower-case "robotArm" key, shared with the other utility activities that take an
				// arm.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "robotArm");
            }
        }
    }

    /// <summary>
    /// Represents the PickUpTip activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PickUpTip")]
    public class PickUpTip : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PickUpTip"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal PickUpTip(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PickUpTip"/> class.
        /// </summary>
        public PickUpTip()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(PickUpTip).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// Index
        /// </summary>
        public ParameterAccessor<int> Index
        {
            get
            {
				// Index is a plain int, and this class applies no bounds.
				return new ParameterAccessor<int>(this, "Index");
            }
        }

        /// <summary>
        /// Validate
        /// </summary>
        public ParameterAccessor<bool> Validate
        {
            get
            {
				// A bool parameter. PickUpForce and ValidationForce are separate doubles, and
				// nothing in this class ties them to this flag.
				return new ParameterAccessor<bool>(this, "Validate");
            }
        }

        /// <summary>
        /// PickUpForce
        /// </summary>
        public ParameterAccessor<double> PickUpForce
        {
            get
            {
				return new ParameterAccessor<double>(this, "PickUpForce");
            }
        }

        /// <summary>
        /// ValidationForce
        /// </summary>
        public ParameterAccessor<double> ValidationForce
        {
            get
            {
				return new ParameterAccessor<double>(this, "ValidationForce");
            }
        }
    }

    /// <summary>
    /// Represents the StripTip activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StripTip")]
    public class StripTip : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StripTip"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal StripTip(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StripTip"/> class.
        /// </summary>
        public StripTip()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(StripTip).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Force
        /// </summary>
        public ParameterAccessor<double> Force
        {
            get
            {
				return new ParameterAccessor<double>(this, "Force");
            }
        }

        /// <summary>
        /// StripInRack
        /// </summary>
        public ParameterAccessor<bool> StripInRack
        {
            get
            {
				// A bool parameter next to the double Force. The two are stored independently.
				return new ParameterAccessor<bool>(this, "StripInRack");
            }
        }
    }

    /// <summary>
    /// Represents the SwitchCentrifugePositionUtility activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SwitchCentrifugePositionUtility")]
    public class SwitchCentrifugePositionUtility : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchCentrifugePositionUtility"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal SwitchCentrifugePositionUtility(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchCentrifugePositionUtility"/> class.
        /// </summary>
        public SwitchCentrifugePositionUtility()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(SwitchCentrifugePositionUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// MachineObject
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
				// Lower-case "machineObject" key, as in the other centrifuge utilities.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

        /// <summary>
        /// Index
        /// </summary>
        public ParameterAccessor<int> Index
        {
            get
            {
				// An int index with no range checked here.
				return new ParameterAccessor<int>(this, "Index");
            }
        }
    }

    /// <summary>
    /// Represents the GLSOperateLinexCDCS activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSOperateLinexCDCS")]
    public class GLSOperateLinexCDCS : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GLSOperateLinexCDCS"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal GLSOperateLinexCDCS(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GLSOperateLinexCDCS"/> class.
        /// </summary>
        public GLSOperateLinexCDCS()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(GLSOperateLinexCDCS).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// Sequence
        /// </summary>
        public ParameterAccessor<int> Sequence
        {
            get
            {
				// Sequence is a plain int that this class does not validate.
				return new ParameterAccessor<int>(this, "Sequence");
            }
        }
    }

    /// <summary>
    /// Represents the FastInjectSampleGC activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "FastInjectSampleGC")]
    public class FastInjectSampleGC : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FastInjectSampleGC"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal FastInjectSampleGC(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FastInjectSampleGC"/> class.
        /// </summary>
        public FastInjectSampleGC()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(FastInjectSampleGC).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Injector
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Injector
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Injector");
            }
        }

        /// <summary>
        /// InjectedSignal
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectedSignal
        {
            get
            {
				// InjectedSignal is a machine object reference, not a numeric setting.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectedSignal");
            }
        }

        /// <summary>
        /// WaitTime
        /// </summary>
        public ParameterAccessor<double> WaitTime
        {
            get
            {
				return new ParameterAccessor<double>(this, "WaitTime");
            }
        }

        /// <summary>
        /// TimerTolerance
        /// </summary>
        public ParameterAccessor<double> TimerTolerance
        {
            get
            {
				return new ParameterAccessor<double>(this, "TimerTolerance");
            }
        }

        /// <summary>
        /// WaitTimer
        /// </summary>
        public ParameterAccessor<int> WaitTimer
        {
            get
            {
				// WaitTimer and Timer are ints, while WaitTime and TimerTolerance are doubles.
				// They are four distinct stored parameters, so keep their keys apart.
				return new ParameterAccessor<int>(this, "WaitTimer");
            }
        }

        /// <summary>
        /// Timer
        /// </summary>
        public ParameterAccessor<int> Timer
        {
            get
            {
				// The key "Timer" is separate from "WaitTimer".
				return new ParameterAccessor<int>(this, "Timer");
            }
        }

        /// <summary>
        /// PenetrationDepth
        /// </summary>
        public ParameterAccessor<double> PenetrationDepth
        {
            get
            {
				return new ParameterAccessor<double>(this, "PenetrationDepth");
            }
        }

        /// <summary>
        /// Volume
        /// </summary>
        public ParameterAccessor<double> Volume
        {
            get
            {
				return new ParameterAccessor<double>(this, "Volume");
            }
        }

        /// <summary>
        /// AccelerationDistance
        /// </summary>
        public ParameterAccessor<double> AccelerationDistance
        {
            get
            {
				return new ParameterAccessor<double>(this, "AccelerationDistance");
            }
        }

        /// <summary>
        /// PenetrateOverlapDistance
        /// </summary>
        public ParameterAccessor<double> PenetrateOverlapDistance
        {
            get
            {
				// Penetrate and depenetrate overlap distances are two independent doubles with
				// distinct keys.
				return new ParameterAccessor<double>(this, "PenetrateOverlapDistance");
            }
        }

        /// <summary>
        /// DepenetrateOverlapDistance
        /// </summary>
        public ParameterAccessor<double> DepenetrateOverlapDistance
        {
            get
            {
				return new ParameterAccessor<double>(this, "DepenetrateOverlapDistance");
            }
        }

        /// <summary>
        /// PlungerRetractDelay
        /// </summary>
        public ParameterAccessor<double> PlungerRetractDelay
        {
            get
            {
				return new ParameterAccessor<double>(this, "PlungerRetractDelay");
            }
        }

        /// <summary>
        /// DepenetrationDelay
        /// </summary>
        public ParameterAccessor<double> DepenetrationDelay
        {
            get
            {
				return new ParameterAccessor<double>(this, "DepenetrationDelay");
            }
        }
    }

    /// <summary>
    /// Represents the EmptyDilutor activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "EmptyDilutor")]
    public class EmptyDilutor : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyDilutor"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal EmptyDilutor(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyDilutor"/> class.
        /// </summary>
        public EmptyDilutor()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(EmptyDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Dilutor
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Dilutor
        {
            get
            {
				// The key is "Dilutor", not "machineObject". Activities differ in how they name
				// the object they act on.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Dilutor");
            }
        }

        /// <summary>
        /// FlowRate
        /// </summary>
        public ParameterAccessor<double> FlowRate
        {
            get
            {
				return new ParameterAccessor<double>(this, "FlowRate");
            }
        }
    }

    /// <summary>
    /// Represents the MoveValveDrive activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveValveDrive")]
    public class MoveValveDrive : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MoveValveDrive"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal MoveValveDrive(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveValveDrive"/> class.
        /// </summary>
        public MoveValveDrive()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(MoveValveDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// Position
        /// </summary>
        public ParameterAccessor<double> Position
        {
            get
            {
				// Position and Velocity are doubles. This class sets no units or limits.
				return new ParameterAccessor<double>(this, "Position");
            }
        }

        /// <summary>
        /// Velocity
        /// </summary>
        public ParameterAccessor<double> Velocity
        {
            get
            {
				return new ParameterAccessor<double>(this, "Velocity");
            }
        }
    }

    /// <summary>
    /// Represents the CleanInjector activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CleanInjector")]
    public class CleanInjector : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CleanInjector"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal CleanInjector(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CleanInjector"/> class.
        /// </summary>
        public CleanInjector()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(CleanInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// WashSource
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> WashSource
        {
            get
            {
				// In this activity WashSource is a machine object reference. In SetLcToolPosition
				// the same key name holds an int, so the type depends on the activity.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "WashSource");
            }
        }

        /// <summary>
        /// WashVolume
        /// </summary>
        public ParameterAccessor<double> WashVolume
        {
            get
            {
				return new ParameterAccessor<double>(this, "WashVolume");
            }
        }

        /// <summary>
        /// NeedleGap
        /// </summary>
        public ParameterAccessor<double> NeedleGap
        {
            get
            {
				return new ParameterAccessor<double>(this, "NeedleGap");
            }
        }

        /// <summary>
        /// DispenseFlowRate
        /// </summary>
        public ParameterAccessor<double> DispenseFlowRate
        {
            get
            {
				return new ParameterAccessor<double>(this, "DispenseFlowRate");
            }
        }

        /// <summary>
        /// DispensePullupDelay
        /// </summary>
        public ParameterAccessor<double> DispensePullupDelay
        {
            get
            {
				return new ParameterAccessor<double>(this, "DispensePullupDelay");
            }
        }

        /// <summary>
        /// WashPenetrationDepth
        /// </summary>
        public ParameterAccessor<double> WashPenetrationDepth
        {
            get
            {
				return new ParameterAccessor<double>(this, "WashPenetrationDepth");
            }
        }

        /// <summary>
        /// AspirateFlowRate
        /// </summary>
        public ParameterAccessor<double> AspirateFlowRate
        {
            get
            {
				return new ParameterAccessor<double>(this, "AspirateFlowRate");
            }
        }

        /// <summary>
        /// AspiratePullupDelay
        /// </summary>
        public ParameterAccessor<double> AspiratePullupDelay
        {
            get
            {
				return new ParameterAccessor<double>(this, "AspiratePullupDelay");
            }
        }

        /// <summary>
        /// WashIndex
        /// </summary>
        public ParameterAccessor<int> WashIndex
        {
            get
            {
				// WashIndex is an int that selects a position, separate from the WashSource
				// reference.
				return new ParameterAccessor<int>(this, "WashIndex");
            }
        }

        /// <summary>
        /// LeaveObjectAfterClean
        /// </summary>
        public ParameterAccessor<bool> LeaveObjectAfterClean
        {
            get
            {
				// A bool parameter stored under this exact key.
				return new ParameterAccessor<bool>(this, "LeaveObjectAfterClean");
            }
        }
    }

    /// <summary>
    /// Represents the StartSpmeInject activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StartSpmeInject")]
    public class StartSpmeInject : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartSpmeInject"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal StartSpmeInject(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartSpmeInject"/> class.
        /// </summary>
        public StartSpmeInject()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(StartSpmeInject).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// PenetrationSpeed
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed
        {
            get
            {
				return new ParameterAccessor<double>(this, "PenetrationSpeed");
            }
        }

        /// <summary>
        /// FiberPenetrationDepth
        /// </summary>
        public ParameterAccessor<double> FiberPenetrationDepth
        {
            get
            {
				return new ParameterAccessor<double>(this, "FiberPenetrationDepth");
            }
        }

        /// <summary>
        /// InjectedSignal
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectedSignal
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectedSignal");
            }
        }

        /// <summary>
        /// InjectedSignalMode
        /// </summary>
        public ParameterAccessor<int> InjectedSignalMode
        {
            get
            {
				// The mode is a plain int that goes with the InjectedSignal reference. No allowed
				// values are set here.
				return new ParameterAccessor<int>(this, "InjectedSignalMode");
            }
        }
    }

    /// <summary>
    /// Represents the MountTool activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MountTool")]
    public class MountTool : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MountTool"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal MountTool(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MountTool"/> class.
        /// </summary>
        public MountTool()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(MountTool).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// ParkSlot
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> ParkSlot
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "ParkSlot");
            }
        }

        /// <summary>
        /// Tool
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Tool
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Tool");
            }
        }

        /// <summary>
        /// DisablePlungerCheck
        /// </summary>
        public ParameterAccessor<bool> DisablePlungerCheck
        {
            get
            {
				// A bool stored alongside the ParkSlot and Tool references.
				return new ParameterAccessor<bool>(this, "DisablePlungerCheck");
            }
        }
    }

    /// <summary>
    /// Represents the HomeCentrifuge activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "HomeCentrifuge")]
    public class HomeCentrifuge : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HomeCentrifuge"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal HomeCentrifuge(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HomeCentrifuge"/> class.
        /// </summary>
        public HomeCentrifuge()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(HomeCentrifuge).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
    }

    /// <summary>
    /// Represents the ResetStack activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetStack")]
    public class ResetStack : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResetStack"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal ResetStack(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetStack"/> class.
        /// </summary>
        public ResetStack()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                // This activity exposes no parameters. Only its type name is defined here.
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(ResetStack).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }
    }

    /// <summary>
    /// Represents the SetLcToolPosition activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetLcToolPosition")]
    public class SetLcToolPosition : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetLcToolPosition"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal SetLcToolPosition(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetLcToolPosition"/> class.
        /// </summary>
        public SetLcToolPosition()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(SetLcToolPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// WashSource
        /// </summary>
        public ParameterAccessor<int> WashSource
        {
            get
            {
				// In this activity WashSource is an int, unlike the reference of the same name in
				// CleanInjector.
				return new ParameterAccessor<int>(this, "WashSource");
            }
        }

        /// <summary>
        /// LcPosition
        /// </summary>
        public ParameterAccessor<int> LcPosition
        {
            get
            {
				// LcPosition is a plain int with no range checked here.
				return new ParameterAccessor<int>(this, "LcPosition");
            }
        }
    }

    /// <summary>
    /// Represents the GenericGripperRelease activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GenericGripperRelease")]
    public class GenericGripperRelease : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericGripperRelease"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal GenericGripperRelease(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericGripperRelease"/> class.
        /// </summary>
        public GenericGripperRelease()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(GenericGripperRelease).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// RelReleaseDistance
        /// </summary>
        public ParameterAccessor<double> RelReleaseDistance
        {
            get
            {
				// A relative distance stored as a double, paired with an int direction.
				return new ParameterAccessor<double>(this, "RelReleaseDistance");
            }
        }

        /// <summary>
        /// ReleaseDirection
        /// </summary>
        public ParameterAccessor<int> ReleaseDirection
        {
            get
            {
				// The direction is an int code that this class does not validate.
				return new ParameterAccessor<int>(this, "ReleaseDirection");
            }
        }
    }

    /// <summary>
    /// Represents the ReleaseNeedleGuideAdapterUtility activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ReleaseNeedleGuideAdapterUtility")]
    public class ReleaseNeedleGuideAdapterUtility : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReleaseNeedleGuideAdapterUtility"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal ReleaseNeedleGuideAdapterUtility(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReleaseNeedleGuideAdapterUtility"/> class.
        /// </summary>
        public ReleaseNeedleGuideAdapterUtility()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(ReleaseNeedleGuideAdapterUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// MachineObject
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
				// Lower-case "machineObject" key, as in the other utility activities.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

        /// <summary>
        /// RobotArm
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> RobotArm
        {
            get
            {
				// Lower-case "robotArm" key, as in CheckSlotPositionUtility and
				// PrimeDilutorUtility.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "robotArm");
            }
        }
    }

    /// <summary>
    /// Represents the DispenseDilutor activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "DispenseDilutor")]
    public class DispenseDilutor : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DispenseDilutor"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal DispenseDilutor(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DispenseDilutor"/> class.
        /// </summary>
        public DispenseDilutor()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(DispenseDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Dilutor
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Dilutor
        {
            get
            {
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Dilutor");
            }
        }

        /// <summary>
        /// Volume
        /// </summary>
        public ParameterAccessor<double> Volume
        {
            get
            {
				// Volume and FlowRate are independent doubles. This class does not relate them.
				return new ParameterAccessor<double>(this, "Volume");
            }
        }

        /// <summary>
        /// FlowRate
        /// </summary>
        public ParameterAccessor<double> FlowRate
        {
            get
            {
				return new ParameterAccessor<double>(this, "FlowRate");
            }
        }
    }

    /// <summary>
    /// Represents the UnmountManuallyTool activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "UnmountManuallyTool")]
    public class UnmountManuallyTool : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnmountManuallyTool"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal UnmountManuallyTool(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnmountManuallyTool"/> class.
        /// </summary>
        public UnmountManuallyTool()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(UnmountManuallyTool).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// MachineObject
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
				// Same lower-case "machineObject" key as the other utilities.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }

    /// <summary>
    /// Represents the CheckMagnetAdapterStation activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CheckMagnetAdapterStation")]
    public class CheckMagnetAdapterStation : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckMagnetAdapterStation"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal CheckMagnetAdapterStation(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckMagnetAdapterStation"/> class.
        /// </summary>
        public CheckMagnetAdapterStation()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(CheckMagnetAdapterStation).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// MagnetAdapter
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
				// The stored key is "Target", even though the property summary names a magnet
				// adapter.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
    }

    /// <summary>
    /// Represents the GetAnalogSignalValue activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GetAnalogSignalValue")]
    public class GetAnalogSignalValue : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetAnalogSignalValue"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal GetAnalogSignalValue(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetAnalogSignalValue"/> class.
        /// </summary>
        public GetAnalogSignalValue()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(GetAnalogSignalValue).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Signal
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Signal
        {
            get
            {
				// The key is "Signal". It is the only parameter of this activity.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Signal");
            }
        }
    }

    /// <summary>
    /// Represents the OpenCentrifugeCoverUtility activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "OpenCentrifugeCoverUtility")]
    public class OpenCentrifugeCoverUtility : PalPlusApi.ActivityData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenCentrifugeCoverUtility"/> class.
        /// </summary>
        /// <param name="dataObject">The base object.</param>
        internal OpenCentrifugeCoverUtility(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenCentrifugeCoverUtility"/> class.
        /// </summary>
        public OpenCentrifugeCoverUtility()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the type represented by this class.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata for the type.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return ((ModelObjectAttribute[])typeof(OpenCentrifugeCoverUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// MachineObject
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
				// Lower-case "machineObject" key, matching the other centrifuge utilities.
				return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
