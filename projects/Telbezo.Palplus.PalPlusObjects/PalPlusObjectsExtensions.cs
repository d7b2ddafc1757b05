using System.IO;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Provides extension methods for various interfaces.
    /// </summary>
    public static class PalPlusObjectsExtensions
    {
        /// <summary>
        /// Converts an IActivityData object to a model activity object.
        /// </summary>
        /// <typeparam name="TActivity">The type of the Activity to convert to.</typeparam>
        /// <param name="activity">The activity to convert.</param>
        /// <returns>Returns the converted activity.</returns>
        public static TActivity ToModelObject<TActivity>(this IActivityData activity)
            where TActivity : class, IActivityData
        {
            // A null activity gives null rather than an exception. A non-null activity whose name
            // does not match TActivity still throws from the factory.
            return activity != null ? ActivityFactory.Create<TActivity>(activity) : default(TActivity);
        }


        /// <summary>
        /// Converts an IMachineObjectData object to a model machine object.
        /// </summary>
        /// <typeparam name="TMachineObject">The type of the machine object to convert to.</typeparam>
        /// <param name="machineObject">The machine object to convert.</param>
        /// <returns>Returns the converted machine object.</returns>
        public static TMachineObject ToModelObject<TMachineObject>(this IMachineObjectData machineObject)
            where TMachineObject : class, IMachineObjectData
        {
            // Null in gives null out. An unsupported object or a proxy of another type also yields
            // null.
            return machineObject != null ? MachineObjectFactory.Create<TMachineObject>(machineObject) : default(TMachineObject);
        }

        /// <summary>
        /// Converts an IMachineObjectData object to a model machine object.
        /// </summary>
        /// <param name="machineObject">The machine object to convert.</param>
        /// <returns>Returns the converted model machine object.</returns>
        public static IMachineObjectData ToModelObject(this IMachineObjectData machineObject)
        {
            return machineObject != null ? MachineObjectFactory.Create(machineObject) : null;
        }

        /// <summary>
        /// Builds a path in the fixed USB template folder. The object and its description must not
        /// be null.
        /// </summary>
        public static string GetDefaultExportFilePath(this ITemplateBasedMachineObject templateBasedMachineObject)
        {
            // Every occurrence of "Description" is removed, not only a suffix. Example:
            // "SyringeDescription" with name "S1" gives "Syringe.S1.xml".
            string filename = string.Format("{0}.{1}.xml", templateBasedMachineObject.MachineObjectDescription.DescriptionName.Replace("Description", ""), templateBasedMachineObject.Name); // non localized
            // Example result: \USBDisk\Templates\Syringe.S1.xml.
            return Path.Combine(@"\USBDisk\Templates", filename); // non localized
        }
    }
}
