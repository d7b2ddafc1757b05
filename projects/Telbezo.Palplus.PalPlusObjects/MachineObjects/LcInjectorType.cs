/*
 * Typed view over a machine object's data for an LC injector type, declared copyable, creatable,
 * and template-based as both type and object. Besides the IsImmutable and IsEmbeddedResource
 * flags, it carries Z and position tolerances. It also has the same speed, depth, force and index
 * keys that LcInjector and InjectorLcStandAlone expose. InjectorLcStandAlone points to such a type
 * through its LcInjectorType reference.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LcInjectorType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
    {
        public const string TypeName = "LcInjectorTypeDescription";
        internal LcInjectorType(MachineObjectData dataObject) : base(dataObject) { }
        public new LcInjectorType CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<LcInjectorType>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(LcInjectorType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        /// <summary>
        /// These two flags are kept apart from the injector settings below. This class itself does
        /// not block writes to other keys when IsImmutable is set.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        
        /// <summary>
        /// Among the injector classes here, only this type declares the two tolerance keys.
        /// </summary>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        public ParameterAccessor<double> PositionTolerance { get { return new ParameterAccessor<double>(this, "PositionTolerance"); } }
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
        public ParameterAccessor<double> SealingForce { get { return new ParameterAccessor<double>(this, "SealingForce"); } }
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
    }
}
