/*
 * Gives typed access to a machine object with description type StepperAxisDescription, wrapping a
 * MachineObjectData from internal code. Its 27 parameters are one int, three bools and 23 doubles.
 * Each is read through an accessor that every get builds fresh and binds to this object by name.
 * CreateUpdateObject returns the base copy rewrapped in this class, and Metadata reads the
 * ModelObject attribute back by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type StepperAxis as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "StepperAxisDescription")]
    public class StepperAxis : MachineObjectData, 
            IAxis            {
        
        public const string TypeName = "StepperAxisDescription";
        internal StepperAxis(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new StepperAxis CreateUpdateObject() {
            // The base copy is cast to MachineObjectData and returned as StepperAxis, so accessors
            // read from the result are bound to the update object. Because the method hides rather
            // than overrides, a call through a MachineObjectData reference skips this typed
            // version.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<StepperAxis>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // The attribute is looked up with inherit set to false on every access. Index 0
                // throws if the attribute is not placed directly on this class.
                return ((ModelObjectAttribute)(typeof(StepperAxis).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        /// <summary>
        /// IsHomed and ActualPosition go through the same accessor pattern as the configuration
        /// values, and this class marks none of them as read-only.
        /// </summary>
        public ParameterAccessor<bool> IsHomed {
            get {return new ParameterAccessor<bool>(this, "IsHomed");}
        }
        public ParameterAccessor<double> HomeSpd {
            get {return new ParameterAccessor<double>(this, "HomeSpd");}
        }
        public ParameterAccessor<double> HomePosition {
            get {return new ParameterAccessor<double>(this, "HomePosition");}
        }
        public ParameterAccessor<bool> HomeDirectionPositive {
            get {return new ParameterAccessor<bool>(this, "HomeDirectionPositive");}
        }
        public ParameterAccessor<double> ConversionFactor {
            get {return new ParameterAccessor<double>(this, "ConversionFactor");}
        }
        public ParameterAccessor<double> ActualPosition {
            get {return new ParameterAccessor<double>(this, "ActualPosition");}
        }
        /// <summary>
        /// PositionMin/PositionMax and ModuloPositionMin/ModuloPositionMax are two separate pairs.
        /// Nothing here checks that a minimum is below its maximum or that one range lies inside
        /// the other.
        /// </summary>
        public ParameterAccessor<double> PositionMin {
            get {return new ParameterAccessor<double>(this, "PositionMin");}
        }
        public ParameterAccessor<double> PositionMax {
            get {return new ParameterAccessor<double>(this, "PositionMax");}
        }
        public ParameterAccessor<double> ModuloPositionMin {
            get {return new ParameterAccessor<double>(this, "ModuloPositionMin");}
        }
        public ParameterAccessor<double> ModuloPositionMax {
            get {return new ParameterAccessor<double>(this, "ModuloPositionMax");}
        }
        public ParameterAccessor<double> VelocityMax {
            get {return new ParameterAccessor<double>(this, "VelocityMax");}
        }
        public ParameterAccessor<double> AccelerationMax {
            get {return new ParameterAccessor<double>(this, "AccelerationMax");}
        }
        public ParameterAccessor<double> DecelerationMax {
            get {return new ParameterAccessor<double>(this, "DecelerationMax");}
        }
        public ParameterAccessor<double> FullStepSpeed {
            get {return new ParameterAccessor<double>(this, "FullStepSpeed");}
        }
        public ParameterAccessor<double> AccelerationCurrent {
            get {return new ParameterAccessor<double>(this, "AccelerationCurrent");}
        }
        public ParameterAccessor<double> DecelerationCurrent {
            get {return new ParameterAccessor<double>(this, "DecelerationCurrent");}
        }
        /// <summary>
        /// This is the only int among the 27 parameters. The type argument fixes how the value is
        /// read, so it must agree with the type in the description.
        /// </summary>
        public ParameterAccessor<int> MotorNumberOfPolePairs {
            get {return new ParameterAccessor<int>(this, "MotorNumberOfPolePairs");}
        }
        public ParameterAccessor<bool> MotorInvertDirection {
            get {return new ParameterAccessor<bool>(this, "MotorInvertDirection");}
        }
        public ParameterAccessor<double> MotorMoveCurrent {
            get {return new ParameterAccessor<double>(this, "MotorMoveCurrent");}
        }
        public ParameterAccessor<double> MotorStandstillCurrent {
            get {return new ParameterAccessor<double>(this, "MotorStandstillCurrent");}
        }
        public ParameterAccessor<double> PhaseResistanceRm {
            get {return new ParameterAccessor<double>(this, "PhaseResistanceRm");}
        }
        public ParameterAccessor<double> PhaseInductanceLm {
            get {return new ParameterAccessor<double>(this, "PhaseInductanceLm");}
        }
        /// <summary>
        /// The suffixes Rm, Lm and Ke, like KThermal, are part of the parameter names and are kept
        /// as written, since the accessor string must match the description exactly.
        /// </summary>
        public ParameterAccessor<double> ElectricalConstantKe {
            get {return new ParameterAccessor<double>(this, "ElectricalConstantKe");}
        }
        public ParameterAccessor<double> KThermal {
            get {return new ParameterAccessor<double>(this, "KThermal");}
        }
        public ParameterAccessor<double> OverCurrentThreshold {
            get {return new ParameterAccessor<double>(this, "OverCurrentThreshold");}
        }
        public ParameterAccessor<double> StallThreshold {
            get {return new ParameterAccessor<double>(this, "StallThreshold");}
        }
        public ParameterAccessor<double> MechanicalSettlingTime {
            get {return new ParameterAccessor<double>(this, "MechanicalSettlingTime");}
        }
        #endregion
    }
}
