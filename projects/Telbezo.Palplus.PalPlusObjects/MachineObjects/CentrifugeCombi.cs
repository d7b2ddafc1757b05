/*
 * Presents a centrifuge machine object as a typed MachineObjectData view with thirteen accessors
 * for the live speed, g-force and rotor temperature, the imbalance threshold, rotor, belt and
 * total cycle counters with their reset dates, a revolution count, auto stop and the vial geometry
 * switch. Its parameter set matches Centrifuge8x2mL name for name. No fields are declared, so
 * state belongs to the base object, and CreateUpdateObject turns the base update copy back into
 * this type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// The attribute registers the class under TypeName and Metadata reads it back, so both depend
    /// on it staying on this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class CentrifugeCombi : MachineObjectData, ICentrifuge, IObjectContainer, IMoveTarget, IRotator, ITeachTarget, ITeachable, IObstacle, IDataPublisher, IComposite
    {
        public const string TypeName = "CentrifugeCombiDescription";

        #region Internal instantiation

        internal CentrifugeCombi(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type CentrifugeCombi from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public CentrifugeCombi CreateUpdateObject()
        {
            // Not an override: a MachineObjectData-typed reference calls the base method and gets
            // no conversion.
            return base.CreateUpdateObject().ToModelObject<CentrifugeCombi>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // inherit false restricts the lookup to this class; [0] throws when the attribute is
            // absent.
            get { return typeof(CentrifugeCombi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Accessors are recreated on every get; the literal is the key passed to the accessor,
        /// independent of the property name.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        public ParameterAccessor<double> ActualSpeed
        {
            get { return new ParameterAccessor<double>(this, "ActualSpeed"); }
        }

        public ParameterAccessor<int> ActualGForce
        {
            get { return new ParameterAccessor<int>(this, "ActualGForce"); }
        }

        public ParameterAccessor<double> ActualRotorTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualRotorTemperature"); }
        }

        public ParameterAccessor<double> ImbalanceThreshold
        {
            get { return new ParameterAccessor<double>(this, "ImbalanceThreshold"); }
        }

        public ParameterAccessor<int> RotorCentrifugationCycleCount
        {
            get { return new ParameterAccessor<int>(this, "RotorCentrifugationCycleCount"); }
        }

        public ParameterAccessor<string> RotorCentrifugationCycleCountResetDate
        {
            get { return new ParameterAccessor<string>(this, "RotorCentrifugationCycleCountResetDate"); }
        }

        public ParameterAccessor<int> BeltCentrifugationCycleCount
        {
            get { return new ParameterAccessor<int>(this, "BeltCentrifugationCycleCount"); }
        }

        public ParameterAccessor<string> BeltCentrifugationCycleCountResetDate
        {
            get { return new ParameterAccessor<string>(this, "BeltCentrifugationCycleCountResetDate"); }
        }

        /// <summary>
        /// Counters are 32-bit ints, so their range tops out at 2,147,483,647.
        /// </summary>
        public ParameterAccessor<int> TotalRotorRevolutionCount
        {
            get { return new ParameterAccessor<int>(this, "TotalRotorRevolutionCount"); }
        }

        public ParameterAccessor<int> TotalCentrifugationCycleCount
        {
            get { return new ParameterAccessor<int>(this, "TotalCentrifugationCycleCount"); }
        }

        public ParameterAccessor<double> AutoStop
        {
            get { return new ParameterAccessor<double>(this, "AutoStop"); }
        }

        public ParameterAccessor<bool> CheckVialGeometry
        {
            get { return new ParameterAccessor<bool>(this, "CheckVialGeometry"); }
        }

        #endregion
    }
}
