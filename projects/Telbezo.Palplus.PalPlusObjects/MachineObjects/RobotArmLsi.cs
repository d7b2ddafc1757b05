/*
 * Presents one machine-object record as the RobotArmLsi model type and exposes sixteen named
 * robot-arm parameters as typed accessors. The keys and value types are the same as in
 * RobotArmDsiGantry and RobotArmRsi, but the four touchdown and retract keys come first here.
 * Declaration order does not change which key each accessor names. An instance comes from the
 * internal constructor or from CreateUpdateObject, and every accessor is a new object over the
 * record held by the base class.
 */
using System;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    [ModelObject(ModelObjectType.MachineObject, "RobotArmLsiDescription")]
    public class RobotArmLsi : MachineObjectData, IRobotArm {
        public const string TypeName = "RobotArmLsiDescription";
        internal RobotArmLsi(MachineObjectData dataObject) : base(dataObject) {}
        /// <summary>
        /// Hides the base method and converts its result with ToModelObject, so the caller gets a
        /// RobotArmLsi instead of a MachineObjectData.
        /// </summary>
        public RobotArmLsi CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<RobotArmLsi>(); }
        /// <summary>
        /// Reflection restricted to this class, because false ignores inherited attributes. It
        /// yields the one ModelObject attribute above, whose text matches TypeName only because
        /// both literals were written the same.
        /// </summary>
        private static ModelObjectAttribute Metadata { get { return (typeof(RobotArmLsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); } }
        /// <summary>
        /// These four touchdown and retract keys are declared last in the other two robot-arm
        /// classes. Moving them here changes nothing about what they name.
        /// </summary>
        public ParameterAccessor<Double> TouchdownCurrent { get { return new ParameterAccessor<Double>(this, "TouchdownCurrent"); } }
        public ParameterAccessor<Double> ContainerTouchdownCurrent { get { return new ParameterAccessor<Double>(this, "ContainerTouchdownCurrent"); } }
        /// <summary>
        /// MinRetrHeight and SafeRetrHeight are separate Double keys, and this class does not check
        /// how one relates to the other.
        /// </summary>
        public ParameterAccessor<Double> MinRetrHeight { get { return new ParameterAccessor<Double>(this, "MinRetrHeight"); } }
        public ParameterAccessor<Double> SafeRetrHeight { get { return new ParameterAccessor<Double>(this, "SafeRetrHeight"); } }
        public ParameterAccessor<Double> AccelerationFactor { get { return new ParameterAccessor<Double>(this, "AccelerationFactor"); } }
        public ParameterAccessor<Int32> DefaultStrategy { get { return new ParameterAccessor<Int32>(this, "DefaultStrategy"); } }
        /// <summary>
        /// Three Vector keys (home, eject, shutdown) plus a Boolean flag for the home position
        /// only. Eject and shutdown positions have no matching flag key.
        /// </summary>
        public ParameterAccessor<Vector> HomePosition { get { return new ParameterAccessor<Vector>(this, "HomePosition"); } }
        public ParameterAccessor<Boolean> HomePositionExplicitlySet { get { return new ParameterAccessor<Boolean>(this, "HomePositionExplicitlySet"); } }
        public ParameterAccessor<Vector> EjectPosition { get { return new ParameterAccessor<Vector>(this, "EjectPosition"); } }
        public ParameterAccessor<Vector> ShutdownPosition { get { return new ParameterAccessor<Vector>(this, "ShutdownPosition"); } }
        /// <summary>
        /// Typed as MachineObjectReference, unlike every other key in the class, which holds a
        /// Double, Int32, Boolean or Vector.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> DefaultWaste { get { return new ParameterAccessor<MachineObjectReference>(this, "DefaultWaste"); } }
        public ParameterAccessor<Boolean> ObstacleAvoidance { get { return new ParameterAccessor<Boolean>(this, "ObstacleAvoidance"); } }
        /// <summary>
        /// Stored as a plain Int32, so any integer can be set through this accessor, and the same
        /// holds for the strategy and mode keys.
        /// </summary>
        public ParameterAccessor<Int32> ObstacleAvoidanceMapType { get { return new ParameterAccessor<Int32>(this, "ObstacleAvoidanceMapType"); } }
        public ParameterAccessor<Double> ObstacleAvoidanceCellSize { get { return new ParameterAccessor<Double>(this, "ObstacleAvoidanceCellSize"); } }
        public ParameterAccessor<Int32> HomingStrategy { get { return new ParameterAccessor<Int32>(this, "HomingStrategy"); } }
        public ParameterAccessor<Int32> TouchdownMode { get { return new ParameterAccessor<Int32>(this, "TouchdownMode"); } }
    }
}
