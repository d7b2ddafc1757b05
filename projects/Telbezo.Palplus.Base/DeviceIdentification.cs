namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// This class encapsulate various destination addresses that are part of
    /// ULP transactions.
    /// </summary>
    public class DeviceIdentification
    {
        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        public DeviceIdentification()
        {
            DeviceClass = string.Empty;
            DeviceFunction = string.Empty;
            ModuleClass = string.Empty;
            ModuleIdentification = string.Empty;
        }

        public DeviceIdentification(string deviceClass, string deviceFunction, string moduleClass, string moduleIdentification)
        {
            // Null arguments become empty strings so the properties start non-null.
            DeviceClass = deviceClass ?? string.Empty;
            DeviceFunction = deviceFunction ?? string.Empty;
            ModuleClass = moduleClass ?? string.Empty;
            ModuleIdentification = moduleIdentification ?? string.Empty;
        }

        /// <summary>
        /// Device function
        /// </summary>
        public string DeviceFunction { get; set; }

        /// <summary>
        /// Module Identification
        /// </summary>
        public string ModuleIdentification { get; set; }

        /// <summary>
        /// Module Classification Code
        /// </summary>
        public string ModuleClass { get; set; }

        /// <summary>
        /// Device classification code
        /// </summary>
        public string DeviceClass { get; set; }
    }
}
