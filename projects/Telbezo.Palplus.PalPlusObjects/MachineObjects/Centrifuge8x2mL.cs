/*
 * Presents a centrifuge machine object as a typed view over MachineObjectData with thirteen
 * parameters for speed, g-force, rotor temperature, imbalance threshold, cycle counters with their
 * reset dates, auto stop and vial geometry checking. It has the same shape as Centrifuge6x10mL
 * minus the three adapter references. Storage belongs to the base object; the class only builds
 * accessors and converts update copies back into this type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// TypeName feeds the attribute, so the constant and the registered name stay equal.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Centrifuge8x2mL : MachineObjectData, ICentrifuge, IObjectContainer, IMoveTarget, IRotator, ITeachTarget, ITeachable, IObstacle, IDataPublisher, IComposite
    {
        public const string TypeName = "Centrifuge8x2mLDescription";

        #region Internal instantiation

        /// <summary>
        /// Only this assembly can wrap a data object this way.
        /// </summary>
        internal Centrifuge8x2mL(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type Centrifuge8x2mL from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public Centrifuge8x2mL CreateUpdateObject()
        {
            // Hides rather than overrides the base method, so the typed result is returned only
            // when the call is made through a Centrifuge8x2mL reference.
            return base.CreateUpdateObject().ToModelObject<Centrifuge8x2mL>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // Looks up only the attribute declared on this class, not inherited ones; the [0]
            // index throws if it is absent.
            get { return typeof(Centrifuge8x2mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion

        #region Parameters

        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        public ParameterAccessor<double> ActualSpeed
        {
            get { return new ParameterAccessor<double>(this, "ActualSpeed"); }
        }

        /// <summary>
        /// The g-force accessor is typed int, unlike the double speed and temperature accessors, so
        /// a caller reading it gets a whole number.
        /// </summary>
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

        /// <summary>
        /// Reset dates are plain strings, so no date format is enforced by this class.
        /// </summary>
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
