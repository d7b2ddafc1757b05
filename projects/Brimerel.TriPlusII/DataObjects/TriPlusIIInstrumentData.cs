using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{

    /// <summary>
    /// The class wraps all the instrument data.
    /// Instrument specific data are not allowed to be declared
    /// public (MS code style conformance)
    /// </summary>
    [Serializable]
    [XmlRootAttribute("TriPlusIIInstrumentData")]
    public class TriPlusIIInstrumentData : ValueObjectBase, ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Returns whatever GenericUtilities.Clone yields, so callers cast the result back to
        /// TriPlusIIInstrumentData.
        /// </summary>
        public Object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion




        // The injector modules
        [XmlArrayItem("Injector", typeof(InjectorModule))]
        public List<InjectorModule> Injectors = new List<InjectorModule>();

        // Signal for Prep-Ahead. Injector release.
        [XmlArrayItem("PrepAheadInputSignals", typeof(Module))]
        public List<Module> PrepAheadInputSignals = new List<Module>();

        // The syringe modules
        [XmlArrayItem("Syringe", typeof(SyringeModule))]
        public List<SyringeModule> Syringes = new List<SyringeModule>();

        // The chromatograph modules
        [XmlArrayItem("Chromatograph", typeof(ChromatographModule))]
        public List<ChromatographModule> Chromatographs = new List<ChromatographModule>();

        // The wash station modules
        [XmlArrayItem("WashStation", typeof(WashStationModule))]
        public List<WashStationModule> WashStations = new List<WashStationModule>();

        // The wash solution source modules
        [XmlArrayItem("WashSource", typeof(Module))]
        public List<Module> WashSources = new List<Module>();

        // The rack modules
        [XmlArrayItem("Rack", typeof(RackModule))]
        public List<RackModule> Racks = new List<RackModule>();

        // The cooled tray module
        [XmlArrayItem("CooledTray", typeof(CooledTrayModule))]
        public List<CooledTrayModule> CooledTrays = new List<CooledTrayModule>();

        // The barcode readers
        [XmlArrayItem("Barcode", typeof(Module))]
        public List<Module> BarcodeReaders = new List<Module>();

        /// <summary>
        /// Peltier stack entries are kept as plain Module items, so only ID and Address are
        /// serialized for them.
        /// </summary>
        [XmlArrayItem("PeltierStackModules", typeof(Module))]
        public List<Module> PeltierStackModules = new List<Module>();

        // Byte array of client configuration
        public byte[] ClientConfiguration = new byte[0];
    }
}
