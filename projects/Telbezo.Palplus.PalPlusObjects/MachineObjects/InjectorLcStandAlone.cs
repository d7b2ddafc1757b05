/*
 * Typed view over a machine object's data for a standalone LC injector, which its interfaces
 * declare copyable, creatable, teachable, penetratable and an obstacle. It carries the same force,
 * speed, depth and index keys as LcInjector. It adds LcInjectorType, a reference to another
 * machine object.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class InjectorLcStandAlone : MachineObjectData, ICopyable, ICreatable, IMoveTarget, INeedleGuideDependentTeachTarget, ITeachTarget, ITeachable, IConstForceInjector, IInjector, IPenetratable, IObstacle
    {
        public const string TypeName = "InjectorLcStandAloneDescription";
        internal InjectorLcStandAlone(MachineObjectData dataObject) : base(dataObject) { }
        public new InjectorLcStandAlone CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<InjectorLcStandAlone>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(InjectorLcStandAlone).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<double> SealingForce { get { return new ParameterAccessor<double>(this, "SealingForce"); } }
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        /// <summary>
        /// Default and maximum needle penetration depth are separate double keys. This class does
        /// not check that the default stays at or below the maximum.
        /// </summary>
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
        /// <summary>
        /// This key is typed as MachineObjectReference, so the accessor yields a reference value,
        /// not an LcInjectorType wrapper.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> LcInjectorType { get { return new ParameterAccessor<MachineObjectReference>(this, "LcInjectorType"); } }
    }
}
