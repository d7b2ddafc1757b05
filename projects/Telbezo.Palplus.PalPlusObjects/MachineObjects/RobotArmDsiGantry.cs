/*
 * Presents one machine-object record as the RobotArmDsiGantry model type and exposes sixteen named
 * parameters as typed accessors. RobotArmLsi and RobotArmRsi declare the same sixteen keys with
 * the same value types. Those classes differ from this one only in class name, TypeName and
 * attribute text, and RobotArmLsi also in declaration order. An instance comes from the internal
 * constructor or from CreateUpdateObject, and every accessor works on the record held by the base
 * class.
 */
using System;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    [ModelObject(ModelObjectType.MachineObject, "RobotArmDsiGantryDescription")]
    public class RobotArmDsiGantry : MachineObjectData, IRobotArm {
        public const string TypeName = "RobotArmDsiGantryDescription";
        internal RobotArmDsiGantry(MachineObjectData dataObject) : base(dataObject) {}
        /// <summary>
        /// Returns the base class's update object converted back to this type, so the robot-arm
        /// accessors stay available on the result.
        /// </summary>
        public RobotArmDsiGantry CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<RobotArmDsiGantry>(); }
        private static ModelObjectAttribute Metadata { get { return (typeof(RobotArmDsiGantry).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); } }
        public ParameterAccessor<Double> AccelerationFactor { get { return new ParameterAccessor<Double>(this, "AccelerationFactor"); } }
        /// <summary>
        /// DefaultStrategy, HomingStrategy, TouchdownMode and ObstacleAvoidanceMapType are plain
        /// Int32 keys, so no enum in this class limits which numbers they may hold.
        /// </summary>
        public ParameterAccessor<Int32> DefaultStrategy { get { return new ParameterAccessor<Int32>(this, "DefaultStrategy"); } }
        /// <summary>
        /// HomePositionExplicitlySet is a separate Boolean key from HomePosition. The position and
        /// its flag are stored under two names, and nothing here keeps them in step.
        /// </summary>
        public ParameterAccessor<Vector> HomePosition { get { return new ParameterAccessor<Vector>(this, "HomePosition"); } }
        public ParameterAccessor<Boolean> HomePositionExplicitlySet { get { return new ParameterAccessor<Boolean>(this, "HomePositionExplicitlySet"); } }
        public ParameterAccessor<Vector> EjectPosition { get { return new ParameterAccessor<Vector>(this, "EjectPosition"); } }
        public ParameterAccessor<Vector> ShutdownPosition { get { return new ParameterAccessor<Vector>(this, "ShutdownPosition"); } }
        /// <summary>
        /// The only key here typed as MachineObjectReference rather than a number, flag or Vector.
        /// The accessor is built from the name alone and does not look up the object it refers to.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> DefaultWaste { get { return new ParameterAccessor<MachineObjectReference>(this, "DefaultWaste"); } }
        public ParameterAccessor<Boolean> ObstacleAvoidance { get { return new ParameterAccessor<Boolean>(this, "ObstacleAvoidance"); } }
        public ParameterAccessor<Int32> ObstacleAvoidanceMapType { get { return new ParameterAccessor<Int32>(this, "ObstacleAvoidanceMapType"); } }
        /// <summary>
        /// A Double with no range enforced in this class, so zero or negative sizes pass through
        /// this class unchanged.
        /// </summary>
        public ParameterAccessor<Double> ObstacleAvoidanceCellSize { get { return new ParameterAccessor<Double>(this, "ObstacleAvoidanceCellSize"); } }
        public ParameterAccessor<Int32> HomingStrategy { get { return new ParameterAccessor<Int32>(this, "HomingStrategy"); } }
        public ParameterAccessor<Int32> TouchdownMode { get { return new ParameterAccessor<Int32>(this, "TouchdownMode"); } }
        /// <summary>
        /// TouchdownCurrent and ContainerTouchdownCurrent are two independent Double keys. Setting
        /// one has no effect on the other through this class.
        /// </summary>
        public ParameterAccessor<Double> TouchdownCurrent { get { return new ParameterAccessor<Double>(this, "TouchdownCurrent"); } }
        public ParameterAccessor<Double> ContainerTouchdownCurrent { get { return new ParameterAccessor<Double>(this, "ContainerTouchdownCurrent"); } }
        public ParameterAccessor<Double> MinRetrHeight { get { return new ParameterAccessor<Double>(this, "MinRetrHeight"); } }
        public ParameterAccessor<Double> SafeRetrHeight { get { return new ParameterAccessor<Double>(this, "SafeRetrHeight"); } }
    }
}
