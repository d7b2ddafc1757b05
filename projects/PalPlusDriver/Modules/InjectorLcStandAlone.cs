/*
 * Surfaces the settings of a stand-alone LC injector module from DynamicModule's key/value store.
 * Each property reads the key of its own name through TryGetValue and returns null if the key is
 * absent. It declares the same interfaces and setting keys as LcInjector and adds LcInjectorType,
 * a module reference read from the store.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "InjectorLcStandAloneDescription")]
    public class InjectorLcStandAlone : DynamicModule, INeedleGuideDependentTeachTarget, IModule, IModuleReference, ICapability, ITeachTarget, IConstForceInjector, IInjector, IMoveTarget
    {
        internal InjectorLcStandAlone() { }
        public static string TypeName { get { return "InjectorLcStandAloneDescription"; } }
        /// <summary>
        /// Reads the DriverModelObject attribute placed on this class; indexing [0] assumes the
        /// attribute is there, which holds as long as it stays above the class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(InjectorLcStandAlone).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        
        public int? MaxIndex { get { int value; if (TryGetValue("MaxIndex", out value)) { return value; } return null; } }
        public string Type { get { string value; if (TryGetValue("Type", out value)) { return value; } return null; } }
        public Quantity SealingForce { get { Quantity value; if (TryGetValue("SealingForce", out value)) { return value; } return null; } }
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue("PenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue("DepenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue("DefNdlPenetrDepth", out value)) { return value; } return null; } }
        public Quantity MaxNdlPenetrDepth { get { Quantity value; if (TryGetValue("MaxNdlPenetrDepth", out value)) { return value; } return null; } }
        /// <summary>
        /// Returns the IModuleReference stored under "LcInjectorType", or null when TryGetValue
        /// reports no entry.
        /// </summary>
        public IModuleReference LcInjectorType { get { IModuleReference value; if (TryGetValue("LcInjectorType", out value)) { return value; } return null; } }
    }
}
