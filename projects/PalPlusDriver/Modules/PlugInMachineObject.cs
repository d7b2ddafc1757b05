/*
 * Exposes a plug-in machine object's type, controller address and state as strings read from the
 * inherited DynamicModule store, and implements IPlugInObject. Each value appears twice, under a
 * plain key and a matching Writeable key. Every getter returns the stored string, or null when
 * TryGetValue misses. The class only reads and has no setters.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "PlugInMachineObjectDescription")]
    public class PlugInMachineObject : DynamicModule, IPlugInObject
    {
        #region Initialization
        /// <summary>
        /// The internal constructor keeps creation inside this assembly.
        /// </summary>
        internal PlugInMachineObject() { }

        public static string TypeName
        {
            get { return "PlugInMachineObjectDescription"; }
        }

        private static DriverModelObjectAttribute Metadata 
        { 
            get 
            { 
                return typeof(PlugInMachineObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; 
            } 
        }
        #endregion
        #region Properties
        public string PlugInTypeWriteable
        {
            get
            {
                string v;
                // The Writeable and plain keys are read separately, so the two strings can differ,
                // or one can be null while the other is set.
                return TryGetValue("PlugInTypeWriteable", out v) ? (v) : null;
            }
        }
        public string PlugInType
        {
            get
            {
                string v;
                return TryGetValue("PlugInType", out v) ? (v) : null;
            }
        }
        public string ControllerAddressWriteable
        {
            get
            {
                string v;
                return TryGetValue("ControllerAddressWriteable", out v) ? (v) : null;
            }
        }
        public string ControllerAddress
        {
            get
            {
                string v;
                return TryGetValue("ControllerAddress", out v) ? (v) : null;
            }
        }
        public string StateWriteable
        {
            get
            {
                string v;
                return TryGetValue("StateWriteable", out v) ? (v) : null;
            }
        }
        public string State
        {
            get
            {
                string v;
                return TryGetValue("State", out v) ? (v) : null;
            }
        }
        #endregion
    }
}
