/*
 * Presents an LC injector module's stored settings as read-only properties: sealing force,
 * penetration and depenetration speeds, default and maximum needle penetration depth, maximum
 * index and type. Each getter queries DynamicModule's TryGetValue with a key matching its name and
 * yields null on a miss.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "LcInjectorDescription")]
    public class LcInjector : DynamicModule, INeedleGuideDependentTeachTarget, IModule, IModuleReference, ICapability, ITeachTarget, IConstForceInjector, IInjector, IMoveTarget
    {
        /// <summary>
        /// Instances can be created only from inside the assembly, because the constructor is
        /// internal.
        /// </summary>
        internal LcInjector() { }
        public static string TypeName { get { return "LcInjectorDescription"; } }
        private static DriverModelObjectAttribute Metadata { get { return typeof(LcInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        
        /// <summary>
        /// Null means the "MaxIndex" key was not found; zero is a real stored value.
        /// </summary>
        public int? MaxIndex { get { int value; if (TryGetValue("MaxIndex", out value)) { return value; } return null; } }
        public string Type { get { string value; if (TryGetValue("Type", out value)) { return value; } return null; } }
        /// <summary>
        /// Quantity is a reference type, so a miss returns null directly rather than through a
        /// nullable wrapper.
        /// </summary>
        public Quantity SealingForce { get { Quantity value; if (TryGetValue("SealingForce", out value)) { return value; } return null; } }
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue("PenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue("DepenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue("DefNdlPenetrDepth", out value)) { return value; } return null; } }
        public Quantity MaxNdlPenetrDepth { get { Quantity value; if (TryGetValue("MaxNdlPenetrDepth", out value)) { return value; } return null; } }
    }
}
