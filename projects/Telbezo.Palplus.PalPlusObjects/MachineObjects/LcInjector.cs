/*
 * Typed view over a machine object's data for an LC injector with sealing force, penetration and
 * depenetration speeds, default and maximum needle depth, and a maximum index. Unlike
 * InjectorLcStandAlone, it declares neither ICopyable nor ICreatable and has no LcInjectorType
 * reference.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LcInjector : MachineObjectData, IMoveTarget, INeedleGuideDependentTeachTarget, ITeachTarget, ITeachable, IConstForceInjector, IInjector, IPenetratable, IObstacle
    {
        public const string TypeName = "LcInjectorDescription";
        internal LcInjector(MachineObjectData dataObject) : base(dataObject) { }
        public new LcInjector CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<LcInjector>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(LcInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        /// <summary>
        /// These parameter keys match the ones on LcInjectorType and InjectorLcStandAlone. Each
        /// class still reads the names from its own object's data.
        /// </summary>
        public ParameterAccessor<double> SealingForce { get { return new ParameterAccessor<double>(this, "SealingForce"); } }
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
        /// <summary>
        /// MaxIndex is an int, unlike the double-valued force, speed and depth keys above it.
        /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
    }
}
