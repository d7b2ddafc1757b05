/*
 * Presents one machine-object record as the RobotArmRsi model type and exposes sixteen named
 * robot-arm parameters as typed accessors. The keys, value types and declaration order match
 * RobotArmDsiGantry exactly, and RobotArmLsi has the same keys in a different order. Only the
 * class name, TypeName and attribute text tell the three apart. An instance is made through the
 * internal constructor or CreateUpdateObject, and each getter returns a new accessor over the
 * record kept by the base class.
 */
using System;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    [ModelObject(ModelObjectType.MachineObject, "RobotArmRsiDescription")]
    public class RobotArmRsi : MachineObjectData, IRobotArm {
        public const string TypeName = "RobotArmRsiDescription";
        /// <summary>
        /// Accepts any MachineObjectData and forwards it to the base unchanged. This class does not
        /// compare the record against TypeName.
        /// </summary>
        internal RobotArmRsi(MachineObjectData dataObject) : base(dataObject) {}
        /// <summary>
        /// The base result is converted with ToModelObject so that callers keep the RobotArmRsi
        /// accessors on the update object.
        /// </summary>
        public RobotArmRsi CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<RobotArmRsi>(); }
        private static ModelObjectAttribute Metadata { get { return (typeof(RobotArmRsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); } }
        /// <summary>
        /// AccelerationFactor is a single Double, and no code in this class bounds it or applies it
        /// to a motion value.
        /// </summary>
        public ParameterAccessor<Double> AccelerationFactor { get { return new ParameterAccessor<Double>(this, "AccelerationFactor"); } }
        public ParameterAccessor<Int32> DefaultStrategy { get { return new ParameterAccessor<Int32>(this, "DefaultStrategy"); } }
        /// <summary>
        /// The three position keys are Vector values from the Mathematics namespace. Only
        /// HomePosition has a companion flag key, HomePositionExplicitlySet, which is stored
        /// separately.
        /// </summary>
        public ParameterAccessor<Vector> HomePosition { get { return new ParameterAccessor<Vector>(this, "HomePosition"); } }
        public ParameterAccessor<Boolean> HomePositionExplicitlySet { get { return new ParameterAccessor<Boolean>(this, "HomePositionExplicitlySet"); } }
        public ParameterAccessor<Vector> EjectPosition { get { return new ParameterAccessor<Vector>(this, "EjectPosition"); } }
        public ParameterAccessor<Vector> ShutdownPosition { get { return new ParameterAccessor<Vector>(this, "ShutdownPosition"); } }
        /// <summary>
        /// The only accessor with a MachineObjectReference type argument. Building it needs nothing
        /// but this object and the key string.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> DefaultWaste { get { return new ParameterAccessor<MachineObjectReference>(this, "DefaultWaste"); } }
        public ParameterAccessor<Boolean> ObstacleAvoidance { get { return new ParameterAccessor<Boolean>(this, "ObstacleAvoidance"); } }
        public ParameterAccessor<Int32> ObstacleAvoidanceMapType { get { return new ParameterAccessor<Int32>(this, "ObstacleAvoidanceMapType"); } }
        public ParameterAccessor<Double> ObstacleAvoidanceCellSize { get { return new ParameterAccessor<Double>(this, "ObstacleAvoidanceCellSize"); } }
        /// <summary>
        /// HomingStrategy and TouchdownMode, like DefaultStrategy, are raw Int32 keys with no enum
        /// or range attached here.
        /// </summary>
        public ParameterAccessor<Int32> HomingStrategy { get { return new ParameterAccessor<Int32>(this, "HomingStrategy"); } }
        public ParameterAccessor<Int32> TouchdownMode { get { return new ParameterAccessor<Int32>(this, "TouchdownMode"); } }
        public ParameterAccessor<Double> TouchdownCurrent { get { return new ParameterAccessor<Double>(this, "TouchdownCurrent"); } }
        public ParameterAccessor<Double> ContainerTouchdownCurrent { get { return new ParameterAccessor<Double>(this, "ContainerTouchdownCurrent"); } }
        /// <summary>
        /// MinRetrHeight and SafeRetrHeight are independent Double keys, and no ordering between
        /// the two is enforced in this class.
        /// </summary>
        public ParameterAccessor<Double> MinRetrHeight { get { return new ParameterAccessor<Double>(this, "MinRetrHeight"); } }
        public ParameterAccessor<Double> SafeRetrHeight { get { return new ParameterAccessor<Double>(this, "SafeRetrHeight"); } }
    }
}
