/*
 * Presents one machine-object record as a tool-control model type, exposing 26 named values as
 * typed accessors. It covers device keys shared with DriveX, Boolean tool status flags, four PWM
 * output pairs and a set of coupling counters with their maximums. The first 19 keys, in the same
 * order, also make up ToolControlRsi. As in the sibling classes, each getter builds a new accessor
 * over the record held by the base class. Instances come only from the internal constructor or
 * from CreateUpdateObject.
 */
using System;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    [ModelObject(ModelObjectType.MachineObject, "ToolControlDescription")]
    public class ToolControl : MachineObjectData, IToolControl {
        public const string TypeName = "ToolControlDescription";
        internal ToolControl(MachineObjectData dataObject) : base(dataObject) {}
        /// <summary>
        /// Hides the base method and converts the base update object back to ToolControl with
        /// ToModelObject.
        /// </summary>
        public ToolControl CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<ToolControl>(); }
        private static ModelObjectAttribute Metadata { get { return (typeof(ToolControl).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); } }
        /// <summary>
        /// DeviceWriteMapId, DeviceError and DeviceState use the same key strings and Int32 type as
        /// in DriveX and ToolControlRsi.
        /// </summary>
        public ParameterAccessor<Int32> DeviceWriteMapId { get { return new ParameterAccessor<Int32>(this, "DeviceWriteMapId"); } }
        public ParameterAccessor<Int32> DeviceError { get { return new ParameterAccessor<Int32>(this, "DeviceError"); } }
        public ParameterAccessor<Int32> DeviceState { get { return new ParameterAccessor<Int32>(this, "DeviceState"); } }
        /// <summary>
        /// Five Boolean status keys. Each is an independent name, and nothing here makes
        /// ToolNotIdentified or ToolEepromAccess depend on ToolPresent.
        /// </summary>
        public ParameterAccessor<Boolean> ToolPresent { get { return new ParameterAccessor<Boolean>(this, "ToolPresent"); } }
        public ParameterAccessor<Boolean> ToolNotIdentified { get { return new ParameterAccessor<Boolean>(this, "ToolNotIdentified"); } }
        public ParameterAccessor<Boolean> ToolEepromAccess { get { return new ParameterAccessor<Boolean>(this, "ToolEepromAccess"); } }
        public ParameterAccessor<Boolean> HallSensorCovered { get { return new ParameterAccessor<Boolean>(this, "HallSensorCovered"); } }
        public ParameterAccessor<Boolean> HasSmartInterface { get { return new ParameterAccessor<Boolean>(this, "HasSmartInterface"); } }
        public ParameterAccessor<Int32> ToolWriteMapId { get { return new ParameterAccessor<Int32>(this, "ToolWriteMapId"); } }
        /// <summary>
        /// CouplingCount is a distinct key from ToolCouplingCount further down. The two names are
        /// separate parameters, with no link between them in this class.
        /// </summary>
        public ParameterAccessor<Int32> CouplingCount { get { return new ParameterAccessor<Int32>(this, "CouplingCount"); } }
        /// <summary>
        /// Four numbered PwmOut and PwmAV pairs, all Double. The digit in each key is the only
        /// thing tying the members of a pair together.
        /// </summary>
        public ParameterAccessor<Double> PwmOut1 { get { return new ParameterAccessor<Double>(this, "PwmOut1"); } }
        public ParameterAccessor<Double> PwmAV1 { get { return new ParameterAccessor<Double>(this, "PwmAV1"); } }
        public ParameterAccessor<Double> PwmOut2 { get { return new ParameterAccessor<Double>(this, "PwmOut2"); } }
        public ParameterAccessor<Double> PwmAV2 { get { return new ParameterAccessor<Double>(this, "PwmAV2"); } }
        public ParameterAccessor<Double> PwmOut3 { get { return new ParameterAccessor<Double>(this, "PwmOut3"); } }
        public ParameterAccessor<Double> PwmAV3 { get { return new ParameterAccessor<Double>(this, "PwmAV3"); } }
        public ParameterAccessor<Double> PwmOut4 { get { return new ParameterAccessor<Double>(this, "PwmOut4"); } }
        public ParameterAccessor<Double> PwmAV4 { get { return new ParameterAccessor<Double>(this, "PwmAV4"); } }
        public ParameterAccessor<Int32> ToolMountingState { get { return new ParameterAccessor<Int32>(this, "ToolMountingState"); } }
        /// <summary>
        /// ToolCouplingCount, NdlgdCouplingCount and PlungerCouplingCount each have a Max
        /// counterpart, all Int32. Nothing in this class checks that a count stays at or below its
        /// maximum, or that the maximum is above zero.
        /// </summary>
        public ParameterAccessor<Int32> ToolCouplingCount { get { return new ParameterAccessor<Int32>(this, "ToolCouplingCount"); } }
        public ParameterAccessor<Int32> MaxToolCouplingCount { get { return new ParameterAccessor<Int32>(this, "MaxToolCouplingCount"); } }
        public ParameterAccessor<Int32> NdlgdCouplingCount { get { return new ParameterAccessor<Int32>(this, "NdlgdCouplingCount"); } }
        public ParameterAccessor<Int32> MaxNdlgdCouplingCount { get { return new ParameterAccessor<Int32>(this, "MaxNdlgdCouplingCount"); } }
        public ParameterAccessor<Int32> PlungerCouplingCount { get { return new ParameterAccessor<Int32>(this, "PlungerCouplingCount"); } }
        public ParameterAccessor<Int32> MaxPlungerCouplingCount { get { return new ParameterAccessor<Int32>(this, "MaxPlungerCouplingCount"); } }
        /// <summary>
        /// Declared Double while the counts beside it are Int32. Comparing it with a count
        /// therefore mixes floating-point and integer values, and this class defines no such
        /// comparison.
        /// </summary>
        public ParameterAccessor<Double> CouplingCountWarningLevel { get { return new ParameterAccessor<Double>(this, "CouplingCountWarningLevel"); } }
    }
}
