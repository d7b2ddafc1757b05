/*
 * Describes a centrifuge adapter type as read-only values from the inherited DynamicModule store:
 * two flags and three dimensions. Each getter reads one key through TryGetValue and returns null
 * on a miss, wrapping the bool flags as nullables and passing the Quantity dimensions through
 * unchanged.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "CentrifugeAdapterTypeDescription")]
    public class CentrifugeAdapterType : DynamicModule
    {
        #region Initialization
        /// <summary>
        /// The internal constructor means instances can only be created by code inside this
        /// assembly.
        /// </summary>
        internal CentrifugeAdapterType() { }

        public static string TypeName
        {
            get { return "CentrifugeAdapterTypeDescription"; }
        }

        private static DriverModelObjectAttribute Metadata 
        { 
            get 
            { 
                return typeof(CentrifugeAdapterType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; 
            } 
        }
        #endregion
        #region Properties
        public bool? IsImmutable
        {
            get
            {
                bool v;
                // A null result means the flag was not stored, which is different from a stored
                // false.
                return TryGetValue("IsImmutable", out v) ? new bool?(v) : null;
            }
        }
        public bool? IsEmbeddedResource
        {
            get
            {
                bool v;
                return TryGetValue("IsEmbeddedResource", out v) ? new bool?(v) : null;
            }
        }
        public Quantity CavityDepth
        {
            get
            {
                Quantity v;
                // Cavity depth, cavity diameter and height are independent keys; no consistency
                // between them is checked here.
                return TryGetValue("CavityDepth", out v) ? (v) : null;
            }
        }
        public Quantity CavityDiameter
        {
            get
            {
                Quantity v;
                return TryGetValue("CavityDiameter", out v) ? (v) : null;
            }
        }
        public Quantity Height
        {
            get
            {
                Quantity v;
                return TryGetValue("Height", out v) ? (v) : null;
            }
        }
        #endregion
    }
}
