/*
 * Wraps generic MachineObjectData records in six typed classes, one per device description, whose
 * properties hand out ParameterAccessor instances keyed by a parameter name string. Each class is
 * built around an existing MachineObjectData through an internal constructor, so only code in this
 * assembly can create the typed view. Each class's ModelObject attribute and its TypeName constant
 * carry the same description string. Updates go through CreateUpdateObject, which asks the base
 * class for an update copy and wraps it again as the same typed class so the caller keeps the
 * typed accessors. No class here declares instance fields; every property read builds a fresh
 * accessor over this object, so the parameter values live wherever the base object and
 * ParameterAccessor keep them.
 */
using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region Classes
    #region Device: GSTSpeStation2
    /// <summary>
    /// Registers GSTSpeStation2 as a MachineObject model type under the same description string
    /// that TypeName holds. The Metadata getter reads this attribute back by reflection, so
    /// removing it makes that getter throw an IndexOutOfRangeException on the empty attribute
    /// array.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTSpeStation2Description")]
    public class GSTSpeStation2 : MachineObjectData, IEditChildrenProhibited
    {
        /// <summary>
        /// Holds the same text as the attribute argument above, but as a separate literal. A rename
        /// must change both, or the constant and the registered description drift apart with no
        /// compiler error.
        /// </summary>
        public const string TypeName = "GSTSpeStation2Description";
        /// <summary>
        /// Wraps an existing data object rather than building a new one, and hands it straight to
        /// the base constructor. Because the constructor is internal, callers outside this assembly
        /// cannot construct the typed view themselves and must get it from code inside the
        /// assembly.
        /// </summary>
        internal GSTSpeStation2(MachineObjectData dataObject): base(dataObject) {}

        /// <summary>
        /// Creates an object that can be used to update the MachineObject.
        /// </summary>
        /// <returns>Object of type GSTSpeStation2. Conditions available in MachineObject are intended for other object types.</returns>
        new public GSTSpeStation2 CreateUpdateObject()
        {
            // The base call produces the update object as a plain MachineObjectData, and
            // ToModelObject<GSTSpeStation2> wraps it again so the typed accessors stay available
            // on the copy. The method hides the base method with new instead of overriding it.
            // Through a variable typed as MachineObjectData, the base version runs and returns the
            // untyped object.
            return base.CreateUpdateObject().ToModelObject<GSTSpeStation2>();
        }

        private static ModelObjectAttribute Metadata
        {
            // Passing false for inherit limits the lookup to attributes declared directly on this
            // class, so a ModelObject attribute on a base class is never picked up here. Index 0
            // is the first match. The "as" cast cannot yield null, because the lookup already
            // filters by ModelObjectAttribute.
            get { return typeof(GSTSpeStation2).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }

        }
        /// <summary>
        /// Each property in this class builds a new ParameterAccessor&lt;T&gt; on every read, bound
        /// to this object and a literal parameter name. Two reads of the same property therefore
        /// give two distinct accessor instances. The compiler does not check the string, so a typo
        /// compiles but names something other than the property.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        /// <summary>
        /// DeviceError, DeviceState and DeviceWriteMapId are plain int parameters on this station
        /// and on all three agitator classes below. The two injector classes have none of them.
        /// </summary>
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        /// <summary>
        /// Lifter and carrier positions are ints here. The agitators keep their own ActualPosition
        /// as a double, so the two kinds of position values are not interchangeable without a
        /// conversion.
        /// </summary>
        public ParameterAccessor<int> LifterPosition
        {
            get { return new ParameterAccessor<int>(this, "LifterPosition"); }
        }
        public ParameterAccessor<int> CarrierPosition
        {
            get { return new ParameterAccessor<int>(this, "CarrierPosition"); }
        }
        /// <summary>
        /// CartridgeSize appears only on this class among the six, so code that handles devices
        /// generically has to check for GSTSpeStation2 before reading it.
        /// </summary>
        public ParameterAccessor<int> CartridgeSize
        {
            get { return new ParameterAccessor<int>(this, "CartridgeSize"); }
        }
        /// <summary>
        /// MaxIndex is declared on every class in this file with the int type, so a read of it by
        /// name works on whichever of these device types the object is.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
        /// <summary>
        /// Each vial type is a MachineObjectReference pointing at another machine object rather
        /// than holding a value. This station has three fixed positions and, unlike the agitators,
        /// no per-position Config or Reserved entries.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Pos1VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos1VialType"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos2VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos2VialType"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos3VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos3VialType"); }
        }
    }
    #endregion
    #region Device: GSTTDUInjector
    /// <summary>
    /// Registers GSTTduInjector under its own description string. It implements ICopyable, whereas
    /// the station above implements IEditChildrenProhibited, and neither class adds members in this
    /// file to satisfy its interface.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTTduInjectorDescription")]
    public class GSTTduInjector : MachineObjectData, ICopyable
    {
        /// <summary>
        /// Must stay identical to the attribute's description string. This string, not the class
        /// name, is what separates this injector from GSTAlexInjector, whose parameters match this
        /// one's exactly.
        /// </summary>
        public const string TypeName = "GSTTduInjectorDescription";
        /// <summary>
        /// Reuses the base data object as given; internal, so only code in this assembly creates
        /// the typed injector view.
        /// </summary>
        internal GSTTduInjector(MachineObjectData dataObject): base(dataObject) {}

        /// <summary>
        /// Creates an object that can be used to update the MachineObject.
        /// </summary>
        /// <returns>Object of type GSTTduInjector. Conditions available in MachineObject are intended for other object types.</returns>
        new public GSTTduInjector CreateUpdateObject()
        {
            // Re-wraps the base update copy as GSTTduInjector. Because this is a hiding method,
            // only callers holding a GSTTduInjector-typed reference get the typed result.
            return base.CreateUpdateObject().ToModelObject<GSTTduInjector>();
        }

        private static ModelObjectAttribute Metadata
        {
            // Reflection lookup limited to attributes declared on GSTTduInjector itself. It
            // returns the one ModelObject attribute above, and would throw if that attribute were
            // removed.
            get { return typeof(GSTTduInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }

        }
        /// <summary>
        /// Both tolerance and minimum penetration depth are doubles. This class only exposes them
        /// and applies no bounds or unit conversion of its own.
        /// </summary>
        public ParameterAccessor<double> PositionTolerance
        {
            get { return new ParameterAccessor<double>(this, "PositionTolerance"); }
        }
        public ParameterAccessor<double> MinNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "MinNdlPenetrDepth"); }
        }
        /// <summary>
        /// An int index limit. Nothing in this class relates it to the positions or tolerances, so
        /// any bounds checks against it happen outside these accessors.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
        /// <summary>
        /// Refers to another machine object, not a value. Writing it means supplying a
        /// MachineObjectReference instead of a name or number.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> LinerType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "LinerType"); }
        }
    }
    #endregion
    #region Device: GSTAlexInjector
    /// <summary>
    /// Registers GSTAlexInjector. Its parameter set is name-for-name and type-for-type the same as
    /// GSTTduInjector's, and the two differ only in description string and class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTAlexInjectorDescription")]
    public class GSTAlexInjector : MachineObjectData, ICopyable
    {
        /// <summary>
        /// Same text as the attribute argument. Keep both literals in step, because lookups by
        /// description would otherwise disagree with the class registration.
        /// </summary>
        public const string TypeName = "GSTAlexInjectorDescription";
        /// <summary>
        /// Wraps the supplied data object; internal, matching the other device classes in this
        /// file.
        /// </summary>
        internal GSTAlexInjector(MachineObjectData dataObject): base(dataObject) {}

        /// <summary>
        /// Creates an object that can be used to update the MachineObject.
        /// </summary>
        /// <returns>Object of type GSTAlexInjector. Conditions available in MachineObject are intended for other object types.</returns>
        new public GSTAlexInjector CreateUpdateObject()
        {
            // Returns the update copy typed as GSTAlexInjector. Since GSTTduInjector is a separate
            // class, an Alex update object cannot be assigned to a GSTTduInjector variable even
            // though the parameters match.
            return base.CreateUpdateObject().ToModelObject<GSTAlexInjector>();
        }

        private static ModelObjectAttribute Metadata
        {
            // Reads the attribute declared directly on this class. The inherit flag of false keeps
            // base-class attributes out of index 0.
            get { return typeof(GSTAlexInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }

        }
        /// <summary>
        /// Parameter names here are identical to those of GSTTduInjector, so code that builds names
        /// from strings works for both injectors. Code typed against one class still cannot take
        /// the other.
        /// </summary>
        public ParameterAccessor<double> PositionTolerance
        {
            get { return new ParameterAccessor<double>(this, "PositionTolerance"); }
        }
        public ParameterAccessor<double> MinNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "MinNdlPenetrDepth"); }
        }
        /// <summary>
        /// Same int MaxIndex as on every other class in this file.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
        /// <summary>
        /// A machine-object reference, as on GSTTduInjector.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> LinerType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "LinerType"); }
        }
    }
    #endregion
    #region Device: GSTStirredAgitator
    /// <summary>
    /// Registers the stirred agitator. It is one of three classes here implementing IAgitator, and
    /// it has the largest parameter set: six positions, cover-plate settings, and a stirrer
    /// velocity factor that the other two agitators lack.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTStirredAgitatorDescription")]
    public class GSTStirredAgitator : MachineObjectData, IAgitator
    {
        /// <summary>
        /// Matches the attribute's description literal and must be changed together with it.
        /// </summary>
        public const string TypeName = "GSTStirredAgitatorDescription";
        /// <summary>
        /// Wraps an existing data object; internal, so only this assembly builds the typed agitator
        /// view.
        /// </summary>
        internal GSTStirredAgitator(MachineObjectData dataObject): base(dataObject) {}

        /// <summary>
        /// Creates an object that can be used to update the MachineObject.
        /// </summary>
        /// <returns>Object of type GSTStirredAgitator. Conditions available in MachineObject are intended for other object types.</returns>
        new public GSTStirredAgitator CreateUpdateObject()
        {
            // Produces a typed update copy. As with every class here, the hiding method means a
            // base-typed reference returns the untyped MachineObjectData instead.
            return base.CreateUpdateObject().ToModelObject<GSTStirredAgitator>();
        }

        private static ModelObjectAttribute Metadata
        {
            // Reflection over attributes declared on GSTStirredAgitator only. Index 0 is safe
            // while the ModelObject attribute above stays in place.
            get { return typeof(GSTStirredAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }

        }
        /// <summary>
        /// The device status trio, with the same names and int types as on GSTSpeStation2 and the
        /// other agitators, so shared handling can read them by name.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        /// <summary>
        /// A double with no range check in this class. Any limit on it is not applied by these
        /// accessors.
        /// </summary>
        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }
        /// <summary>
        /// IsHomed is a bool parameter, and ActualPosition is a double in contrast to the station's
        /// int positions.
        /// </summary>
        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }
        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }
        /// <summary>
        /// The temperature limits, standby value, setpoint and actual reading are independent
        /// double parameters. This class does not check that the setpoint lies between
        /// MinTemperature and MaxTemperature.
        /// </summary>
        public ParameterAccessor<double> MaxTemperature
        {
            get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
        }
        public ParameterAccessor<double> MinTemperature
        {
            get { return new ParameterAccessor<double>(this, "MinTemperature"); }
        }
        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
        }
        public ParameterAccessor<double> TemperatureSetpoint
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
        }
        public ParameterAccessor<double> ActualTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
        /// <summary>
        /// The two calibration temperatures and the sensor offset and gain are stored values only.
        /// This class performs no calibration arithmetic with them.
        /// </summary>
        public ParameterAccessor<double> CalibrationTemperature1
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); }
        }
        public ParameterAccessor<double> CalibrationTemperature2
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); }
        }
        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
        }
        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
        }
        /// <summary>
        /// A bool switch stored beside StandbyTemperature. The class does not link the two, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
        }
        /// <summary>
        /// The gear ratio and the length, velocity and acceleration conversion factors are doubles
        /// exposed as they are stored. No conversion is computed here from them.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }
        public ParameterAccessor<double> LengthConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
        }
        public ParameterAccessor<double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
        }
        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
        }
        /// <summary>
        /// Present only on this class: the cooled and 4x40mL agitators declare no parameter with
        /// this name. Code holding an agitator of unknown kind must check for GSTStirredAgitator
        /// before reading it.
        /// </summary>
        public ParameterAccessor<double> StirrerVelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "StirrerVelocityConversionFactor"); }
        }
        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }
        /// <summary>
        /// PositionCount is a stored int separate from the six fixed Pos1 to Pos6 parameter sets
        /// below. Nothing in this class ties the count to how many of those sets are in use.
        /// </summary>
        public ParameterAccessor<int> PositionCount
        {
            get { return new ParameterAccessor<int>(this, "PositionCount"); }
        }
        /// <summary>
        /// The belt state is an int and the measured slip a double. Both are exposed as parameters
        /// without any derived check here.
        /// </summary>
        public ParameterAccessor<int> BeltState
        {
            get { return new ParameterAccessor<int>(this, "BeltState"); }
        }
        public ParameterAccessor<double> ActualBeltSlip
        {
            get { return new ParameterAccessor<double>(this, "ActualBeltSlip"); }
        }
        /// <summary>
        /// The cover-plate type and open strategy are int parameters shared with GSTCooledAgitator.
        /// GSTAgitator4x40mL has neither.
        /// </summary>
        public ParameterAccessor<int> CoverPlateType
        {
            get { return new ParameterAccessor<int>(this, "CoverPlateType"); }
        }
        public ParameterAccessor<int> CoverPlateOpenStrategy
        {
            get { return new ParameterAccessor<int>(this, "CoverPlateOpenStrategy"); }
        }
        /// <summary>
        /// Each of the six positions has a Config string, a VialType machine-object reference and a
        /// Reserved flag. Their names follow PosNConfig, PosNVialType and PosNReserved with N from
        /// 1 to 6. Adding a seventh position means adding all three accessors with matching name
        /// strings.
        /// </summary>
        public ParameterAccessor<string> Pos1Config
        {
            get { return new ParameterAccessor<string>(this, "Pos1Config"); }
        }
        /// <summary>
        /// The vial type is a reference to another machine object, as on the station and the other
        /// agitators.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Pos1VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos1VialType"); }
        }
        /// <summary>
        /// A per-position bool flag. This class does not link it to the Config string or vial type
        /// of the same position.
        /// </summary>
        public ParameterAccessor<bool> Pos1Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos1Reserved"); }
        }
        public ParameterAccessor<string> Pos2Config
        {
            get { return new ParameterAccessor<string>(this, "Pos2Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos2VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos2VialType"); }
        }
        public ParameterAccessor<bool> Pos2Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos2Reserved"); }
        }
        public ParameterAccessor<string> Pos3Config
        {
            get { return new ParameterAccessor<string>(this, "Pos3Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos3VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos3VialType"); }
        }
        public ParameterAccessor<bool> Pos3Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos3Reserved"); }
        }
        /// <summary>
        /// Position 4 continues the same triple of Config, VialType and Reserved.
        /// </summary>
        public ParameterAccessor<string> Pos4Config
        {
            get { return new ParameterAccessor<string>(this, "Pos4Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos4VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos4VialType"); }
        }
        public ParameterAccessor<bool> Pos4Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos4Reserved"); }
        }
        public ParameterAccessor<string> Pos5Config
        {
            get { return new ParameterAccessor<string>(this, "Pos5Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos5VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos5VialType"); }
        }
        public ParameterAccessor<bool> Pos5Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos5Reserved"); }
        }
        /// <summary>
        /// Position 6 is the last fixed set on this class. GSTAgitator4x40mL stops at position 4.
        /// </summary>
        public ParameterAccessor<string> Pos6Config
        {
            get { return new ParameterAccessor<string>(this, "Pos6Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos6VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos6VialType"); }
        }
        public ParameterAccessor<bool> Pos6Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos6Reserved"); }
        }
    }
    #endregion
    #region Device: GSTCooledAgitator
    /// <summary>
    /// Registers the cooled agitator. Its parameters match GSTStirredAgitator's except that
    /// StirrerVelocityConversionFactor is absent, so code moving values between the two must skip
    /// that name.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTCooledAgitatorDescription")]
    public class GSTCooledAgitator : MachineObjectData, IAgitator
    {
        /// <summary>
        /// The same string as the attribute argument, kept as a separate literal.
        /// </summary>
        public const string TypeName = "GSTCooledAgitatorDescription";
        /// <summary>
        /// Wraps the given data object; internal, like the other constructors here.
        /// </summary>
        internal GSTCooledAgitator(MachineObjectData dataObject): base(dataObject) {}

        /// <summary>
        /// Creates an object that can be used to update the MachineObject.
        /// </summary>
        /// <returns>Object of type GSTCooledAgitator. Conditions available in MachineObject are intended for other object types.</returns>
        new public GSTCooledAgitator CreateUpdateObject()
        {
            // Returns the update copy as GSTCooledAgitator through the base call and a typed wrap.
            return base.CreateUpdateObject().ToModelObject<GSTCooledAgitator>();
        }

        private static ModelObjectAttribute Metadata
        {
            // The lookup sees only attributes declared on this class, so index 0 is the
            // ModelObject attribute above.
            get { return typeof(GSTCooledAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }

        }
        /// <summary>
        /// The same device status parameters as the stirred agitator and the station.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        /// <summary>
        /// A double parameter exposed without any limit in this class.
        /// </summary>
        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }
        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }
        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }
        /// <summary>
        /// The temperature limits, setpoint and reading are independent doubles. This class does
        /// not check that the setpoint lies between the limits.
        /// </summary>
        public ParameterAccessor<double> MaxTemperature
        {
            get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
        }
        public ParameterAccessor<double> MinTemperature
        {
            get { return new ParameterAccessor<double>(this, "MinTemperature"); }
        }
        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
        }
        public ParameterAccessor<double> TemperatureSetpoint
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
        }
        public ParameterAccessor<double> ActualTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
        /// <summary>
        /// Calibration inputs are stored only. No correction using offset or gain is computed here.
        /// </summary>
        public ParameterAccessor<double> CalibrationTemperature1
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); }
        }
        public ParameterAccessor<double> CalibrationTemperature2
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); }
        }
        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
        }
        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
        }
        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
        }
        /// <summary>
        /// The conversion factors are stored as doubles, with no stirrer velocity factor on this
        /// class.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }
        public ParameterAccessor<double> LengthConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
        }
        public ParameterAccessor<double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
        }
        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
        }
        /// <summary>
        /// HomeSpd follows AccelerationConversionFactor directly here, because
        /// StirrerVelocityConversionFactor is not declared. Declaration order does not change the
        /// parameter name each accessor uses.
        /// </summary>
        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }
        /// <summary>
        /// A stored position count, independent of the six fixed position sets declared below.
        /// </summary>
        public ParameterAccessor<int> PositionCount
        {
            get { return new ParameterAccessor<int>(this, "PositionCount"); }
        }
        public ParameterAccessor<int> BeltState
        {
            get { return new ParameterAccessor<int>(this, "BeltState"); }
        }
        public ParameterAccessor<double> ActualBeltSlip
        {
            get { return new ParameterAccessor<double>(this, "ActualBeltSlip"); }
        }
        /// <summary>
        /// The cover-plate parameters shared with the stirred agitator are int values here.
        /// </summary>
        public ParameterAccessor<int> CoverPlateType
        {
            get { return new ParameterAccessor<int>(this, "CoverPlateType"); }
        }
        public ParameterAccessor<int> CoverPlateOpenStrategy
        {
            get { return new ParameterAccessor<int>(this, "CoverPlateOpenStrategy"); }
        }
        /// <summary>
        /// Positions 1 to 6 follow the same Config, VialType and Reserved triple as the stirred
        /// agitator, with identical names, so per-position code can address either class by string.
        /// </summary>
        public ParameterAccessor<string> Pos1Config
        {
            get { return new ParameterAccessor<string>(this, "Pos1Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos1VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos1VialType"); }
        }
        public ParameterAccessor<bool> Pos1Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos1Reserved"); }
        }
        public ParameterAccessor<string> Pos2Config
        {
            get { return new ParameterAccessor<string>(this, "Pos2Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos2VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos2VialType"); }
        }
        public ParameterAccessor<bool> Pos2Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos2Reserved"); }
        }
        public ParameterAccessor<string> Pos3Config
        {
            get { return new ParameterAccessor<string>(this, "Pos3Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos3VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos3VialType"); }
        }
        public ParameterAccessor<bool> Pos3Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos3Reserved"); }
        }
        public ParameterAccessor<string> Pos4Config
        {
            get { return new ParameterAccessor<string>(this, "Pos4Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos4VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos4VialType"); }
        }
        public ParameterAccessor<bool> Pos4Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos4Reserved"); }
        }
        public ParameterAccessor<string> Pos5Config
        {
            get { return new ParameterAccessor<string>(this, "Pos5Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos5VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos5VialType"); }
        }
        public ParameterAccessor<bool> Pos5Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos5Reserved"); }
        }
        /// <summary>
        /// The final position set on this class, matching the stirred agitator's sixth.
        /// </summary>
        public ParameterAccessor<string> Pos6Config
        {
            get { return new ParameterAccessor<string>(this, "Pos6Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos6VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos6VialType"); }
        }
        public ParameterAccessor<bool> Pos6Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos6Reserved"); }
        }
    }
    #endregion
    #region Device: GSTAgitator4x40mL
    /// <summary>
    /// Registers the 4x40mL agitator, the third IAgitator class. It has four position sets instead
    /// of six, no cover-plate parameters, and no stirrer velocity factor.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTAgitator4x40mLDescription")]
    public class GSTAgitator4x40mL : MachineObjectData, IAgitator
    {
        /// <summary>
        /// Matches the attribute literal; rename both together.
        /// </summary>
        public const string TypeName = "GSTAgitator4x40mLDescription";
        /// <summary>
        /// Wraps an existing data object; internal, so construction stays inside this assembly.
        /// </summary>
        internal GSTAgitator4x40mL(MachineObjectData dataObject): base(dataObject) {}

        /// <summary>
        /// Creates an object that can be used to update the MachineObject.
        /// </summary>
        /// <returns>Object of type GSTAgitator4x40mL. Conditions available in MachineObject are intended for other object types.</returns>
        new public GSTAgitator4x40mL CreateUpdateObject()
        {
            // Wraps the base update copy as GSTAgitator4x40mL. A reference typed as
            // MachineObjectData calls the hidden base method and gets the untyped object instead.
            return base.CreateUpdateObject().ToModelObject<GSTAgitator4x40mL>();
        }

        private static ModelObjectAttribute Metadata
        {
            // Finds the ModelObject attribute declared directly on this class; removing it makes
            // index 0 throw.
            get { return typeof(GSTAgitator4x40mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }

        }
        /// <summary>
        /// The same status trio as the other agitators and the station, with int values read by
        /// name.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }
        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }
        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }
        /// <summary>
        /// The same independent temperature doubles as the other agitators, with no range check
        /// between setpoint and limits in this class.
        /// </summary>
        public ParameterAccessor<double> MaxTemperature
        {
            get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
        }
        public ParameterAccessor<double> MinTemperature
        {
            get { return new ParameterAccessor<double>(this, "MinTemperature"); }
        }
        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
        }
        public ParameterAccessor<double> TemperatureSetpoint
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
        }
        public ParameterAccessor<double> ActualTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
        public ParameterAccessor<double> CalibrationTemperature1
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); }
        }
        public ParameterAccessor<double> CalibrationTemperature2
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); }
        }
        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
        }
        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
        }
        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
        }
        /// <summary>
        /// Only the gear ratio is declared ahead of HomeSpd. The conversion factors come after it,
        /// which changes only source order, not the parameter names used.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }
        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }
        public ParameterAccessor<double> LengthConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
        }
        public ParameterAccessor<double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
        }
        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
        }
        /// <summary>
        /// PositionCount is stored separately. This class declares fixed parameter sets for
        /// positions 1 to 4 only, and nothing here ties the count to those four sets.
        /// </summary>
        public ParameterAccessor<int> PositionCount
        {
            get { return new ParameterAccessor<int>(this, "PositionCount"); }
        }
        /// <summary>
        /// Belt state and slip are shared with the other agitators. Cover-plate parameters stop
        /// here, since this class has none.
        /// </summary>
        public ParameterAccessor<int> BeltState
        {
            get { return new ParameterAccessor<int>(this, "BeltState"); }
        }
        public ParameterAccessor<double> ActualBeltSlip
        {
            get { return new ParameterAccessor<double>(this, "ActualBeltSlip"); }
        }
        /// <summary>
        /// Each position triple is listed here as VialType, Reserved, Config, a different order
        /// from the other agitators. The names are the same PosN pattern, so lookups by string are
        /// unaffected.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Pos1VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos1VialType"); }
        }
        public ParameterAccessor<bool> Pos1Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos1Reserved"); }
        }
        public ParameterAccessor<string> Pos1Config
        {
            get { return new ParameterAccessor<string>(this, "Pos1Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos2VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos2VialType"); }
        }
        public ParameterAccessor<bool> Pos2Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos2Reserved"); }
        }
        public ParameterAccessor<string> Pos2Config
        {
            get { return new ParameterAccessor<string>(this, "Pos2Config"); }
        }
        public ParameterAccessor<MachineObjectReference> Pos3VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos3VialType"); }
        }
        public ParameterAccessor<bool> Pos3Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos3Reserved"); }
        }
        public ParameterAccessor<string> Pos3Config
        {
            get { return new ParameterAccessor<string>(this, "Pos3Config"); }
        }
        /// <summary>
        /// Position 4 is the last set on this class. Names Pos5 and Pos6 exist only on the stirred
        /// and cooled agitators.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Pos4VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos4VialType"); }
        }
        public ParameterAccessor<bool> Pos4Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos4Reserved"); }
        }
        /// <summary>
        /// The final accessor in the file follows the same pattern: a new accessor bound to this
        /// object and the literal name on each read.
        /// </summary>
        public ParameterAccessor<string> Pos4Config
        {
            get { return new ParameterAccessor<string>(this, "Pos4Config"); }
        }
    }
    #endregion
    #endregion
}
