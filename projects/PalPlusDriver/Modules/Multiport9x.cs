/*
 * Presents a module's stored parameters as typed properties: the attribute marks the class as a
 * module under the name TypeName repeats, and MaxIndex returns the "MaxIndex" entry when
 * TryGetValue finds it, or null otherwise.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Objects;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    #region Multiport9x 

    [DriverModelObject(DriverModelObjectType.Module, "Multiport9xDescription")]
    public class Multiport9x : DynamicModule, ITeachTarget, IWasteTarget
    {
        /// <summary>
        /// Internal, so only code in this assembly can create instances.
        /// </summary>
        internal Multiport9x()
        {
        }

        public static string TypeName { get { return "Multiport9xDescription"; } }

        private static DriverModelObjectAttribute Metadata
        {
            // Without the attribute on this class the array is empty and indexing [0] throws.
            get { return typeof(Multiport9x).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// the maximum index allowed for this module
        /// </summary>
        /// <remarks>READ-ONLY, module</remarks>
        public int? MaxIndex { get { int value; if (TryGetValue<int>("MaxIndex", out value)) { return value; } return null; } }
    }
    #endregion

}
