/*
 * Presents one machine-object record as the ToolControlRsi model type and exposes 19 named values
 * as typed accessors. Those are the first 19 keys of ToolControl, with the same names, types and
 * order, ending at ToolMountingState. It has none of the tool, Ndlgd or plunger coupling counts,
 * their maximums or the warning level. Each getter builds a new accessor over the record held by
 * the base class. Instances come from the internal constructor or CreateUpdateObject.
 */
using System;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    [ModelObject(ModelObjectType.MachineObject, "ToolControlRsiDescription")]
    public class ToolControlRsi : MachineObjectData, IToolControl {
        public const string TypeName = "ToolControlRsiDescription";
        internal ToolControlRsi(MachineObjectData dataObject) : base(dataObject) {}
        /// <summary>
        /// Returns the base update object converted to ToolControlRsi, so the 19 accessors here
        /// stay available on it.
        /// </summary>
        public ToolControlRsi CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<ToolControlRsi>(); }
        /// <summary>
        /// Reads only this class's own ModelObject attribute, since false skips inherited ones. The
        /// attribute appears once above, so index zero is present.
        /// </summary>
        private static ModelObjectAttribute Metadata { get { return (typeof(ToolControlRsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); } }
        /// <summary>
        /// These three device keys match the strings and Int32 type used in ToolControl and DriveX.
        /// </summary>
        public ParameterAccessor<Int32> DeviceWriteMapId { get { return new ParameterAccessor<Int32>(this, "DeviceWriteMapId"); } }
        public ParameterAccessor<Int32> DeviceError { get { return new ParameterAccessor<Int32>(this, "DeviceError"); } }
        public ParameterAccessor<Int32> DeviceState { get { return new ParameterAccessor<Int32>(this, "DeviceState"); } }
        public ParameterAccessor<Boolean> ToolPresent { get { return new ParameterAccessor<Boolean>(this, "ToolPresent"); } }
        public ParameterAccessor<Boolean> ToolNotIdentified { get { return new ParameterAccessor<Boolean>(this, "ToolNotIdentified"); } }
        public ParameterAccessor<Boolean> ToolEepromAccess { get { return new ParameterAccessor<Boolean>(this, "ToolEepromAccess"); } }
        public ParameterAccessor<Boolean> HallSensorCovered { get { return new ParameterAccessor<Boolean>(this, "HallSensorCovered"); } }
        public ParameterAccessor<Boolean> HasSmartInterface { get { return new ParameterAccessor<Boolean>(this, "HasSmartInterface"); } }
        public ParameterAccessor<Int32> ToolWriteMapId { get { return new ParameterAccessor<Int32>(this, "ToolWriteMapId"); } }
        /// <summary>
        /// CouplingCount is the one coupling counter this class exposes. The separate per-part
        /// counts and their limits exist only on ToolControl.
        /// </summary>
        public ParameterAccessor<Int32> CouplingCount { get { return new ParameterAccessor<Int32>(this, "CouplingCount"); } }
        /// <summary>
        /// Four PwmOut and PwmAV pairs, all Double, with each pair joined only by the digit in its
        /// key names.
        /// </summary>
        public ParameterAccessor<Double> PwmOut1 { get { return new ParameterAccessor<Double>(this, "PwmOut1"); } }
        public ParameterAccessor<Double> PwmAV1 { get { return new ParameterAccessor<Double>(this, "PwmAV1"); } }
        public ParameterAccessor<Double> PwmOut2 { get { return new ParameterAccessor<Double>(this, "PwmOut2"); } }
        public ParameterAccessor<Double> PwmAV2 { get { return new ParameterAccessor<Double>(this, "PwmAV2"); } }
        public ParameterAccessor<Double> PwmOut3 { get { return new ParameterAccessor<Double>(this, "PwmOut3"); } }
        public ParameterAccessor<Double> PwmAV3 { get { return new ParameterAccessor<Double>(this, "PwmAV3"); } }
        public ParameterAccessor<Double> PwmOut4 { get { return new ParameterAccessor<Double>(this, "PwmOut4"); } }
        public ParameterAccessor<Double> PwmAV4 { get { return new ParameterAccessor<Double>(this, "PwmAV4"); } }
        /// <summary>
        /// An Int32 key and the last accessor here. Keys added to ToolControl after this point are
        /// not shared by this class unless another getter is written for them.
        /// </summary>
        public ParameterAccessor<Int32> ToolMountingState { get { return new ParameterAccessor<Int32>(this, "ToolMountingState"); } }
    }
}
