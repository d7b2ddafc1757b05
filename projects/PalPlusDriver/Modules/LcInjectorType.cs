/*
 * Holds the properties of an LC injector type description, read from DynamicModule's key/value
 * store. Besides the two flags IsImmutable and IsEmbeddedResource, its keys share names with those
 * on LcInjector and InjectorLcStandAlone: tolerances, speeds, penetration depths, sealing force
 * and maximum index. Unlike those classes, it declares no interfaces of its own.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "LcInjectorTypeDescription")]
    public class LcInjectorType : DynamicModule
    {
        /// <summary>
        /// The internal constructor keeps creation inside this assembly even though the class is
        /// public.
        /// </summary>
        internal LcInjectorType() { }
        public static string TypeName { get { return "LcInjectorTypeDescription"; } }
        private static DriverModelObjectAttribute Metadata { get { return typeof(LcInjectorType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        
        /// <summary>
        /// Null here means the "IsImmutable" key is missing, which is not the same as a stored
        /// false.
        /// </summary>
        public bool? IsImmutable { get { bool value; if (TryGetValue("IsImmutable", out value)) { return value; } return null; } }
        public bool? IsEmbeddedResource { get { bool value; if (TryGetValue("IsEmbeddedResource", out value)) { return value; } return null; } }
        public Quantity ZTolerance { get { Quantity value; if (TryGetValue("ZTolerance", out value)) { return value; } return null; } }
        public Quantity PositionTolerance { get { Quantity value; if (TryGetValue("PositionTolerance", out value)) { return value; } return null; } }
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue("PenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue("DepenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue("DefNdlPenetrDepth", out value)) { return value; } return null; } }
        public Quantity MaxNdlPenetrDepth { get { Quantity value; if (TryGetValue("MaxNdlPenetrDepth", out value)) { return value; } return null; } }
        public Quantity SealingForce { get { Quantity value; if (TryGetValue("SealingForce", out value)) { return value; } return null; } }
        /// <summary>
        /// Same pattern: TryGetValue on "MaxIndex", wrapped in int? so that a missing key yields
        /// null instead of 0.
        /// </summary>
        public int? MaxIndex { get { int value; if (TryGetValue("MaxIndex", out value)) { return value; } return null; } }
    }
}
