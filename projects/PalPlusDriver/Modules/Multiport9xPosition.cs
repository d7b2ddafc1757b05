using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Objects;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    #region Multiport9xPosition 

    /// <summary>
    /// The attribute's name string must stay identical to TypeName. Each property returns null
    /// rather than a default when its parameter is absent, so callers must check before use.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "Multiport9xPositionDescription")]
    public class Multiport9xPosition : DynamicModule, IMoveTarget, ITeachTarget
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the view.
        /// </summary>
        internal Multiport9xPosition()
        {
        }

        public static string TypeName { get { return "Multiport9xPositionDescription"; } }

        /// <summary>
        /// Indexing [0] below throws if the DriverModelObject attribute is taken off this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(Multiport9xPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// the maximum index allowed for this module
        /// </summary>
        /// <remarks>READ-ONLY, module</remarks>
        public int? MaxIndex { get { int value; if (TryGetValue<int>("MaxIndex", out value)) { return value; } return null; } }

        /// <summary>
        /// index of this parameterset containing informations about the current device configuration
        /// </summary>
        /// <remarks>READ-ONLY, module</remarks>
        public int? Index { get { int value; if (TryGetValue<int>("Index", out value)) { return value; } return null; } }

        /// <summary>
        /// maximum needle penetration depth
        /// </summary>
        public Quantity MaxNdlPenetrDepth { get { Quantity value; if (TryGetValue<Quantity>("MaxNdlPenetrDepth", out value)) { return value; } return null; } }

        /// <summary>
        /// default needle penetration depth
        /// </summary>
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue<Quantity>("DefNdlPenetrDepth", out value)) { return value; } return null; } }

        /// <summary>
        /// speed of the needle penetrating into the waste container
        /// </summary>
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue<Quantity>("PenetrationSpeed", out value)) { return value; } return null; } }

        /// <summary>
        /// speed of the needle retraction from the waste container
        /// </summary>
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue<Quantity>("DepenetrationSpeed", out value)) { return value; } return null; } }

        /// <summary>
        /// the tolerance in Z
        /// </summary>
        public Quantity ZTolerance { get { Quantity value; if (TryGetValue<Quantity>("ZTolerance", out value)) { return value; } return null; } }
    }
    #endregion

}
