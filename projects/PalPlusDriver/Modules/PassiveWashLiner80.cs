using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Objects;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    #region PassiveWashLiner80 

    /// <summary>
    /// The attribute's name string must stay identical to the one TypeName returns, because both
    /// literals name the same module description.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "PassiveWashLiner80Description")]
    public class PassiveWashLiner80 : DynamicModule, IMoveTarget, IWashSource
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the view.
        /// </summary>
        internal PassiveWashLiner80()
        {
        }

        /// <summary>
        /// This must match the name given in the DriverModelObject attribute above.
        /// </summary>
        public static string TypeName { get { return "PassiveWashLiner80Description"; } }

        private static DriverModelObjectAttribute Metadata
        {
            // Indexing [0] throws IndexOutOfRangeException if the attribute is removed from this
            // class, because inherited attributes are not searched.
            get { return typeof(PassiveWashLiner80).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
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
        /// distance from the pin to the side of the liner in Z during washing
        /// </summary>
        public Quantity VoidDistance { get { Quantity value; if (TryGetValue<Quantity>("VoidDistance", out value)) { return value; } return null; } }

        /// <summary>
        /// liquid volume per liner
        /// </summary>
        public Quantity Volume { get { Quantity value; if (TryGetValue<Quantity>("Volume", out value)) { return value; } return null; } }

        /// <summary>
        /// the tolerance in Z
        /// </summary>
        public Quantity ZTolerance { get { Quantity value; if (TryGetValue<Quantity>("ZTolerance", out value)) { return value; } return null; } }

        /// <summary>
        /// speed of the needle penetrating into the liner
        /// </summary>
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue<Quantity>("PenetrationSpeed", out value)) { return value; } return null; } }

        /// <summary>
        /// speed of the needle retraction from the liner
        /// </summary>
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue<Quantity>("DepenetrationSpeed", out value)) { return value; } return null; } }

        /// <summary>
        /// maximum needle penetration depth
        /// </summary>
        public Quantity MaxNdlPenetrDepth { get { Quantity value; if (TryGetValue<Quantity>("MaxNdlPenetrDepth", out value)) { return value; } return null; } }

        /// <summary>
        /// default needle penetration depth
        /// </summary>
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue<Quantity>("DefNdlPenetrDepth", out value)) { return value; } return null; } }
    }
    #endregion

}
