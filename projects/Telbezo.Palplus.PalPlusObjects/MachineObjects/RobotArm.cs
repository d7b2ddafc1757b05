/*
 * Presents a robot-arm machine object as typed parameter accessors for touchdown currents, retract
 * heights, mount and unmount counters, named positions, obstacle-avoidance settings and strategy
 * codes. Each getter constructs a new accessor from this instance and a literal key, so reads
 * carry no cached value. The three position properties use the Vector type from Base.Mathematics.
 * Construction is internal over an existing MachineObjectData, and CreateUpdateObject recasts the
 * base update object to this class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using MachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.MachineObjectsResources;
    using GlobalMethodsMachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.GlobalMethodsMachineObjectsResources;


    /// <summary>
    /// TypeName is const because attribute arguments must be constants; the attribute tags RobotArm
    /// as a MachineObject.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, RobotArm.TypeName)]
    public class RobotArm : MachineObjectData, IRobotArm
    {
        public const string TypeName = "RobotArmDescription";

        internal RobotArm(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method with new, so only calls through a RobotArm reference get the typed
        /// result; calls through MachineObjectData run the base method.
        /// </summary>
        public new RobotArm CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<RobotArm>();
        }

        /// <summary>
        /// Looks up this class's own ModelObjectAttribute on every read, ignoring inheritance, and
        /// indexes the first entry.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return (typeof(RobotArm).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        public ParameterAccessor<double> TouchdownCurrent
        {
            get { return new ParameterAccessor<double>(this, "TouchdownCurrent"); }
        }

        public ParameterAccessor<double> ContainerTouchdownCurrent
        {
            get { return new ParameterAccessor<double>(this, "ContainerTouchdownCurrent"); }
        }

        /// <summary>
        /// MinRetrHeight and SafeRetrHeight are separate doubles; nothing here requires one to be
        /// below the other.
        /// </summary>
        public ParameterAccessor<double> MinRetrHeight
        {
            get { return new ParameterAccessor<double>(this, "MinRetrHeight"); }
        }

        public ParameterAccessor<double> SafeRetrHeight
        {
            get { return new ParameterAccessor<double>(this, "SafeRetrHeight"); }
        }

        /// <summary>
        /// The failed-count and retry-count keys come in pairs, for unmount and for mount; this
        /// class neither compares a failed count with its retry count nor resets either.
        /// </summary>
        public ParameterAccessor<int> UnmountFailedCount
        {
            get { return new ParameterAccessor<int>(this, "UnmountFailedCount"); }
        }

        public ParameterAccessor<int> RetryUnmountCount
        {
            get { return new ParameterAccessor<int>(this, "RetryUnmountCount"); }
        }

        public ParameterAccessor<int> MountFailedCount
        {
            get { return new ParameterAccessor<int>(this, "MountFailedCount"); }
        }

        public ParameterAccessor<int> RetryMountCount
        {
            get { return new ParameterAccessor<int>(this, "RetryMountCount"); }
        }

        public ParameterAccessor<double> AccelerationFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationFactor"); }
        }

        public ParameterAccessor<int> DefaultStrategy
        {
            get { return new ParameterAccessor<int>(this, "DefaultStrategy"); }
        }

        /// <summary>
        /// HomePosition holds a Vector; HomePositionExplicitlySet is a separate bool key, and
        /// writing HomePosition through this accessor does not change that flag, so code that sets
        /// one must update the other itself.
        /// </summary>
        public ParameterAccessor<Vector> HomePosition
        {
            get { return new ParameterAccessor<Vector>(this, "HomePosition"); }
        }

        public ParameterAccessor<bool> HomePositionExplicitlySet
        {
            get { return new ParameterAccessor<bool>(this, "HomePositionExplicitlySet"); }
        }

        public ParameterAccessor<Vector> EjectPosition
        {
            get { return new ParameterAccessor<Vector>(this, "EjectPosition"); }
        }

        public ParameterAccessor<Vector> ShutdownPosition
        {
            get { return new ParameterAccessor<Vector>(this, "ShutdownPosition"); }
        }

        public ParameterAccessor<MachineObjectReference> DefaultWaste
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "DefaultWaste"); }
        }

        /// <summary>
        /// ObstacleAvoidance is a bool switch under its own key, and the map type and cell size are
        /// independent of it here; turning the switch off leaves them unchanged.
        /// </summary>
        public ParameterAccessor<bool> ObstacleAvoidance
        {
            get { return new ParameterAccessor<bool>(this, "ObstacleAvoidance"); }
        }

        public ParameterAccessor<int> ObstacleAvoidanceMapType
        {
            get { return new ParameterAccessor<int>(this, "ObstacleAvoidanceMapType"); }
        }

        public ParameterAccessor<double> ObstacleAvoidanceCellSize
        {
            get { return new ParameterAccessor<double>(this, "ObstacleAvoidanceCellSize"); }
        }

        public ParameterAccessor<int> HomingStrategy
        {
            get { return new ParameterAccessor<int>(this, "HomingStrategy"); }
        }

        /// <summary>
        /// HomingStrategy, TouchdownMode and DefaultStrategy are raw int codes; this class defines
        /// no enumeration for them.
        /// </summary>
        public ParameterAccessor<int> TouchdownMode
        {
            get { return new ParameterAccessor<int>(this, "TouchdownMode"); }
        }

    }
}
