/*
 * Exposes an arrow injector module's settings as typed, read-only properties over the key/value
 * store inherited from DynamicModule. Each property looks up a key spelled like its own name
 * through TryGetValue and returns null when the lookup fails, so callers must treat every value as
 * optional. The attribute on the class and TypeName carry the same type string.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The string here and the one TypeName returns are separate literals, so renaming the type
    /// means editing both.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ArrowInjectorDescription")]
    public class ArrowInjector : DynamicModule, ITeachTarget, IModule, IModuleReference, ICapability, IInjector, IMoveTarget, IConditioningStation, IMinPenetrationDepthTarget
    {
        /// <summary>
        /// Because the constructor is internal, code outside this assembly cannot create instances
        /// directly.
        /// </summary>
        internal ArrowInjector() { }
        public static string TypeName { get { return "ArrowInjectorDescription"; } }
        private static DriverModelObjectAttribute Metadata { get { return typeof(ArrowInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        public string Type { get { string value; if (TryGetValue("Type", out value)) { return value; } return null; } }
        public int? MaxIndex { get { int value; if (TryGetValue("MaxIndex", out value)) { return value; } return null; } }
        /// <summary>
        /// Null here means no "MinNdlPenetrDepth" entry was found, not a depth of zero.
        /// </summary>
        public Quantity MinNdlPenetrDepth { get { Quantity value; if (TryGetValue("MinNdlPenetrDepth", out value)) { return value; } return null; } }
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue("PenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue("DepenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity ZTolerance { get { Quantity value; if (TryGetValue("ZTolerance", out value)) { return value; } return null; } }
        public Quantity PositionTolerance { get { Quantity value; if (TryGetValue("PositionTolerance", out value)) { return value; } return null; } }
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue("DefNdlPenetrDepth", out value)) { return value; } return null; } }
        public Quantity MaxNdlPenetrDepth { get { Quantity value; if (TryGetValue("MaxNdlPenetrDepth", out value)) { return value; } return null; } }
    }
}
