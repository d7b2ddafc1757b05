/*
 * Gives typed access to a container module's parameter set: the attribute tags the class as a
 * module, TypeName returns that same name string, and MaxIndex yields the "MaxIndex" entry as an
 * int, or null when no such value is found.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Objects;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    #region WasteContainer 

    [DriverModelObject(DriverModelObjectType.Module, "WasteContainerDescription")]
    public class WasteContainer : DynamicModule, ITeachTarget, IVialContainer
    {
        internal WasteContainer()
        {
        }

        /// <summary>
        /// Returns the same string passed to the attribute above.
        /// </summary>
        public static string TypeName { get { return "WasteContainerDescription"; } }

        private static DriverModelObjectAttribute Metadata
        {
            // Searches only this exact type, not inherited attributes; the [0] index throws if
            // none is found.
            get { return typeof(WasteContainer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// the maximum index allowed for this module
        /// </summary>
        /// <remarks>READ-ONLY, module</remarks>
        public int? MaxIndex { get { int value; if (TryGetValue<int>("MaxIndex", out value)) { return value; } return null; } }
    }
    #endregion

}
