// Stand-in for the data system's driver kit: the attribute by which the data system finds a driver and its plug-ins.
using System;

namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// Tags the driver class and its configuration plug-in with the driver id; the data system
    /// looks the classes up by this id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DriverIDAttribute : Attribute
    {
        public DriverIDAttribute(string driverID)
        {
            DriverID = driverID;
        }

        /// <summary>The driver id, e.g. "Vendor.LC.Sampler".</summary>
        public string DriverID { get; }
    }
}
