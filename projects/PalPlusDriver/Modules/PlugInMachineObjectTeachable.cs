/*
 * Extends the plug-in object's string values with thirteen extension distances, all read-only from
 * the inherited DynamicModule store, and implements both ITeachTarget and IPlugInObject. The first
 * six getters repeat PlugInMachineObject's keys and pattern, since this class derives from
 * DynamicModule and not from that class. Each extension getter reads one Quantity key through
 * TryGetValue and returns it as stored, or null when the key is missing. Axis totals and their
 * side parts are separate keys, so no sum is computed here.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The type-name string in the attribute matches TypeName's literal and differs from
    /// PlugInMachineObject's, so the two classes carry distinct names.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "PlugInMachineObjectTeachableDescription")]
    public class PlugInMachineObjectTeachable : DynamicModule, ITeachTarget, IPlugInObject
    {
        #region Initialization
        internal PlugInMachineObjectTeachable() { }

        public static string TypeName
        {
            get { return "PlugInMachineObjectTeachableDescription"; }
        }

        private static DriverModelObjectAttribute Metadata 
        { 
            get 
            { 
                // Attribute lookup with inherit false returns only the attribute declared on this
                // class; indexing [0] throws if it were taken away.
                return typeof(PlugInMachineObjectTeachable).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; 
            } 
        }
        #endregion
        #region Properties
        public string PlugInTypeWriteable
        {
            get
            {
                string v;
                // These six string getters use the same key text as PlugInMachineObject; each
                // Writeable key is read apart from its plain partner, and either can be null.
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
        public Quantity ExtensionX
        {
            get
            {
                Quantity v;
                // ExtensionX is its own key and is not derived from ExtensionXLeft and
                // ExtensionXRight, so all three can disagree or be missing separately.
                return TryGetValue("ExtensionX", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionXLeft
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionXLeft", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionXLeftCavity
        {
            get
            {
                Quantity v;
                // Each side has a Cavity variant under a further key, for X left and right and for
                // Y front and back; Z has only Up and Down and no Cavity keys.
                return TryGetValue("ExtensionXLeftCavity", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionXRight
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionXRight", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionXRightCavity
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionXRightCavity", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionY
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionY", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionYFront
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionYFront", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionYFrontCavity
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionYFrontCavity", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionYBack
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionYBack", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionYBackCavity
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionYBackCavity", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionZ
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionZ", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionZUp
        {
            get
            {
                Quantity v;
                // Like every Quantity here, ExtensionZUp passes through unchanged, and a null
                // means the key was absent rather than zero.
                return TryGetValue("ExtensionZUp", out v) ? (v) : null;
            }
        }
        public Quantity ExtensionZDown
        {
            get
            {
                Quantity v;
                return TryGetValue("ExtensionZDown", out v) ? (v) : null;
            }
        }
        #endregion
    }
}
