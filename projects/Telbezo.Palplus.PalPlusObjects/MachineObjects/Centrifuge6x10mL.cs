/*
 * Presents a centrifuge machine object as a typed view over MachineObjectData. The internal
 * constructor wraps an existing data object, and each of the sixteen parameter properties returns
 * a fresh accessor bound to this instance and a fixed parameter name. The class declares no
 * fields, so any state lives in the base object. CreateUpdateObject asks the base for an update
 * copy and converts it back into this type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// The attribute's second argument is TypeName, so the registration name and the constant
    /// cannot drift apart; the Metadata property reads this same attribute back.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Centrifuge6x10mL : MachineObjectData, ICentrifuge, IObjectContainer, IMoveTarget, IRotator, ITeachTarget, ITeachable, IObstacle, IDataPublisher, IComposite
    {
        public const string TypeName = "Centrifuge6x10mLDescription";

        #region Internal instantiation

        /// <summary>
        /// Internal, so code outside this assembly cannot construct the view itself; the data
        /// object is passed to the base constructor as is.
        /// </summary>
        internal Centrifuge6x10mL(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type Centrifuge6x10mL from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public Centrifuge6x10mL CreateUpdateObject()
        {
            // Declared without override, so it hides the base method: through a MachineObjectData
            // reference the base version runs and returns an untyped object.
            return base.CreateUpdateObject().ToModelObject<Centrifuge6x10mL>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // Reflection runs on every read with inherit false, so only the attribute placed on
            // this class counts; without it, index [0] throws IndexOutOfRangeException instead of
            // yielding null.
            get { return typeof(Centrifuge6x10mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion

        #region Parameters

        public ParameterAccessor<int> MaxIndex
        {
            // The string literal is the parameter key, so renaming the property keeps the key, but
            // editing the string changes which parameter is reached.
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

        /// <summary>
        /// The three adapter references cover the positions in pairs: 1 and 2, 3 and 4, 5 and 6.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> AdapterType1And2
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "AdapterType1And2"); }
        }

        public ParameterAccessor<MachineObjectReference> AdapterType3And4
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "AdapterType3And4"); }
        }

        public ParameterAccessor<MachineObjectReference> AdapterType5And6
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "AdapterType5And6"); }
        }

        #endregion
    }
}
