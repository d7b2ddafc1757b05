/*
 * Exposes the stored values of a centrifuge module as typed, read-only properties. Each getter
 * asks the inherited DynamicModule store for one named key through TryGetValue and returns null
 * when that key yields nothing, so a missing value never throws here. Int and bool values come
 * back as nullable wrappers, while Quantity, string and IModuleReference results pass through
 * unchanged. The class also implements ICentrifuge, and its attribute carries the same type-name
 * string that TypeName returns.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute's name string and the TypeName literal are the same text; a rename has to
    /// change both or they stop matching.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "Centrifuge6x10mLDescription")]
    public class Centrifuge6x10mL : DynamicModule, ICentrifuge
    {
        #region Initialization
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create instances
        /// directly.
        /// </summary>
        internal Centrifuge6x10mL() { }

        public static string TypeName
        {
            get { return "Centrifuge6x10mLDescription"; }
        }

        private static DriverModelObjectAttribute Metadata 
        { 
            get 
            { 
                // Reads only the attribute declared on this class (inherit is false) and takes the
                // first entry; indexing [0] throws if the attribute were removed from the class.
                return typeof(Centrifuge6x10mL).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; 
            } 
        }
        #endregion
        #region Properties
        public Quantity ActualSpeed
        {
            get
            {
                Quantity v;
                // Every getter follows this pattern: one key string, one TryGetValue call, and
                // null on a miss. The key text must equal the stored name, as "ActualSpeed" does
                // here.
                return TryGetValue("ActualSpeed", out v) ? (v) : null;
            }
        }
        public int? ActualGForce
        {
            get
            {
                int v;
                // On a hit, int and bool values are wrapped in a new nullable, so callers can tell
                // a stored 0 or false from an absent value.
                return TryGetValue("ActualGForce", out v) ? new int?(v) : null;
            }
        }
        public Quantity ActualRotorTemperature
        {
            get
            {
                Quantity v;
                return TryGetValue("ActualRotorTemperature", out v) ? (v) : null;
            }
        }
        public int? MaxIndex
        {
            get
            {
                int v;
                return TryGetValue("MaxIndex", out v) ? new int?(v) : null;
            }
        }
        public Quantity ImbalanceThreshold
        {
            get
            {
                Quantity v;
                return TryGetValue("ImbalanceThreshold", out v) ? (v) : null;
            }
        }
        public int? RotorCentrifugationCycleCount
        {
            get
            {
                int v;
                return TryGetValue("RotorCentrifugationCycleCount", out v) ? new int?(v) : null;
            }
        }
        public string RotorCentrifugationCycleCountResetDate
        {
            get
            {
                string v;
                // The reset date is returned as the stored string without parsing; no date
                // conversion happens in this class.
                return TryGetValue("RotorCentrifugationCycleCountResetDate", out v) ? (v) : null;
            }
        }
        public int? BeltCentrifugationCycleCount
        {
            get
            {
                int v;
                return TryGetValue("BeltCentrifugationCycleCount", out v) ? new int?(v) : null;
            }
        }
        public string BeltCentrifugationCycleCountResetDate
        {
            get
            {
                string v;
                return TryGetValue("BeltCentrifugationCycleCountResetDate", out v) ? (v) : null;
            }
        }
        public int? TotalRotorRevolutionCount
        {
            get
            {
                int v;
                return TryGetValue("TotalRotorRevolutionCount", out v) ? new int?(v) : null;
            }
        }
        public int? TotalCentrifugationCycleCount
        {
            get
            {
                int v;
                return TryGetValue("TotalCentrifugationCycleCount", out v) ? new int?(v) : null;
            }
        }
        public Quantity AutoStop
        {
            get
            {
                Quantity v;
                return TryGetValue("AutoStop", out v) ? (v) : null;
            }
        }
        public bool? CheckVialGeometry
        {
            get
            {
                bool v;
                return TryGetValue("CheckVialGeometry", out v) ? new bool?(v) : null;
            }
        }
        public IModuleReference AdapterType1And2
        {
            get
            {
                IModuleReference v;
                // The three adapter references are read from separate keys, and each can be null
                // independently of the other two.
                return TryGetValue("AdapterType1And2", out v) ? (v) : null;
            }
        }
        public IModuleReference AdapterType3And4
        {
            get
            {
                IModuleReference v;
                return TryGetValue("AdapterType3And4", out v) ? (v) : null;
            }
        }
        public IModuleReference AdapterType5And6
        {
            get
            {
                IModuleReference v;
                return TryGetValue("AdapterType5And6", out v) ? (v) : null;
            }
        }
        #endregion
    }
}
